/*
 * Records one picture on the board: its picture number and the line and cell where it sits. It is
 * serialized as a Photo element whose three values are XML attributes, and WinAnnouncement keeps a
 * list of these.
 */
using System;
using System.Xml.Serialization;
namespace AssemblyCSharp
{
	/// <summary>
	/// 图标.
	/// </summary>
	[System.Serializable]
	[XmlType("Photo")]
	public class Photo
	{
		private int _NumberOfPhoto;
		private int _Line;
		private int _Cell;

		public Photo ()
		{
		}

		/// <summary>
		/// The argument order is picture, line, cell.
		/// </summary>
		public Photo(int NumPhoto, int line, int cell)
		{
			_Cell = cell;
			_Line = line;
			_NumberOfPhoto = NumPhoto;
		}

		[System.Xml.Serialization.XmlAttributeAttribute("NumberOfPhoto")]
		public int NumberOfPhoto
		{
			get{ return _NumberOfPhoto;}
			set{ _NumberOfPhoto = value;}
		}

		[System.Xml.Serialization.XmlAttributeAttribute("Line")]
		public int Line
		{
			get{ return _Line;}
			set{ _Line = value;}
		}

		[System.Xml.Serialization.XmlAttributeAttribute("Cell")]
		public int Cell
		{
			get{ return _Cell;}
			set{ _Cell = value;}
		}
	}
}
