/*
 * Holds an ID and an amount, both -1 until set, and can write an array of these objects as an XML
 * fragment. The static method serializes through an XmlWriter into a StringWriter, with no XML
 * declaration and no namespace attributes, then returns the text.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.IO;

namespace AssemblyCSharp
{
	[XmlType("Bonos")]
	[Serializable]
	public class BonosGroupSlot
	{ 
        [XmlAttribute("ID")]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                _ID = value;
            }
        }
        [XmlAttribute("Amount")]
        public long Amount
        {
            get
            {
                return _amount;
            }
            set
            {
                _amount = value;
            }
        }

        public static string BonosGroupSlotToXML(BonosGroupSlot[] pl)
        {
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(BonosGroupSlot[]));
                StringWriter textWriter = new StringWriter();

                // Mapping the empty prefix to the empty namespace stops the serializer from adding
                // xmlns:xsi and xmlns:xsd attributes to the root element.
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                ns.Add("", "");
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.OmitXmlDeclaration = true;
                // Disposing the writer flushes it into textWriter, so ToString must run after the
                // using block.
                using (XmlWriter writer = XmlWriter.Create(textWriter, settings))

                    ser.Serialize(writer, pl, ns);
                return textWriter.ToString();
            }
            catch (Exception)
            {
                throw;
            }
        }

        private int _ID = -1;
        private long _amount = -1;
    }
}
