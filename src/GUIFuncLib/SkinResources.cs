using System;
using System.Drawing;
using System.IO;
using System.Xml;

namespace GUIFuncLib
{
	/// <summary>
	/// The images of a skin. A skin file names each image by its key; the images lie beside it.
	/// </summary>
	public class SkinResources
	{
		private static SkinResources skin;

		public Image IMAGES_GREEN_TICK;
		public Image IMAGES_RED_CROSS;

		/// <summary>
		/// Reads the skin file at path; GetSkin returns it from then on.
		/// </summary>
		public static void ReadSkin(string path)
		{
			XmlDocument document = new XmlDocument();
			document.Load(path);
			SkinResources read = new SkinResources();
			read.IMAGES_GREEN_TICK = LoadImage(document, path, "IMAGES_GREEN_TICK");
			read.IMAGES_RED_CROSS = LoadImage(document, path, "IMAGES_RED_CROSS");
			skin = read;
		}

		/// <summary>
		/// The skin read last.
		/// </summary>
		public static SkinResources GetSkin()
		{
			return skin;
		}

		private static Image LoadImage(XmlDocument document, string path, string key)
		{
			XmlElement image = (XmlElement)document.SelectSingleNode("/Skin/Image[@key='" + key + "']");
			return Image.FromFile(Path.Combine(Path.GetDirectoryName(path), image.GetAttribute("file")));
		}
	}
}
