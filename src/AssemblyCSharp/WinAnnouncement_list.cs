/*
 * A list of WinAnnouncement objects with a static helper that turns the list into an XML string.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace AssemblyCSharp
{
	[System.Serializable]
	[XmlType("Body")]
	public class WinAnnouncement_list : List<WinAnnouncement>
	{
		private float _WinSiz;
		
		public WinAnnouncement_list()
		{
		}
		
		public float WinSiz
		{
			get{ return _WinSiz;}
			set{ _WinSiz = value;}
		}

		/// <summary>
		/// Serializes to a string with an empty namespace mapping, which drops the default xsi and
		/// xsd declarations, and with no XML declaration line. The writer is disposed before sb is
		/// read, so all its output is flushed.
		/// </summary>
		public static string WinAnnouncementXML_list(WinAnnouncement_list winAnnouncements)
		{
			XmlSerializer szXmlConvertor = new XmlSerializer(typeof(WinAnnouncement_list));
			var sb = new System.IO.StringWriter();
			var ns = new XmlSerializerNamespaces();
			ns.Add("", "");
			
			var settings = new System.Xml.XmlWriterSettings ();
			settings.OmitXmlDeclaration = true;
			
			using (var writer = System.Xml.XmlWriter.Create(sb, settings))
			{
				szXmlConvertor.Serialize(writer, winAnnouncements, ns);
			}
			return sb.ToString();
		}
	}
}
