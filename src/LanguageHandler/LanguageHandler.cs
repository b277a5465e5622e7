using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using CommonInterfaces;

namespace LanguageHandler
{
	/// <summary>
	/// The GUI's strings in the selected culture's language, read from Languages\[culture].xml
	/// beside the program.
	/// </summary>
	public class LanguageHandler
	{
		private const string STR_LANGUAGES_FOLDER = "Languages";

		private static LanguageHandler instance;
		private CultureInfo selectedCulture;
		private Dictionary<string, string> strings = new Dictionary<string, string>();

		private LanguageHandler()
		{
		}

		/// <summary>
		/// Called to get the instance.
		/// </summary>
		public static LanguageHandler Instance
		{
			get
			{
				if (null == instance)
				{
					instance = new LanguageHandler();
				}
				return instance;
			}
		}

		/// <summary>
		/// Setting it reads that culture's language file.
		/// </summary>
		public CultureInfo SelectedCulture
		{
			get
			{
				return selectedCulture;
			}
			set
			{
				XmlDocument document = new XmlDocument();
				document.Load(Path.Combine(Path.Combine(Application.StartupPath, STR_LANGUAGES_FOLDER), value.Name + ".xml"));
				strings.Clear();
				foreach (XmlElement text in document.SelectNodes("/Strings/String"))
					strings[text.GetAttribute("id")] = text.InnerText;
				selectedCulture = value;
			}
		}

		/// <summary>
		/// The string of that id in the selected culture's language.
		/// </summary>
		public string getString(Common id)
		{
			return strings[id.ToString()];
		}
	}
}
