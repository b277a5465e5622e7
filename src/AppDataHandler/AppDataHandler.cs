using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace AppDataHandler
{
	/// <summary>
	/// The settings read before anything else is shown.
	/// </summary>
	public class CriticalDetails
	{
		/// <summary>
		/// The culture name of the GUI language, such as en-US.
		/// </summary>
		public string GUILanguage { get; set; }
		/// <summary>
		/// The skin file's name in the Skins folder.
		/// </summary>
		public string SkinName { get; set; }
	}

	/// <summary>
	/// The program's stored settings, read from AppData.xml beside the program.
	/// </summary>
	public class AppDataHandler
	{
		private const string STR_APPDATA_FILE = "AppData.xml";

		private static AppDataHandler instance;
		private CriticalDetails criticalDetails;

		private AppDataHandler()
		{
			XmlDocument document = new XmlDocument();
			document.Load(Path.Combine(Application.StartupPath, STR_APPDATA_FILE));
			XmlElement details = (XmlElement)document.SelectSingleNode("/AppData/CriticalDetails");
			criticalDetails = new CriticalDetails();
			criticalDetails.GUILanguage = details.GetAttribute("GUILanguage");
			criticalDetails.SkinName = details.GetAttribute("SkinName");
		}

		/// <summary>
		/// Called to get the instance; reads the settings on first use.
		/// </summary>
		public static AppDataHandler Instance
		{
			get
			{
				if (null == instance)
				{
					instance = new AppDataHandler();
				}
				return instance;
			}
		}

		public CriticalDetails CriticalDetails
		{
			get
			{
				return criticalDetails;
			}
		}
	}
}
