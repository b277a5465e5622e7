using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace CyreZo
{
	/// <summary>
	/// Which prerequisites a health check covers: Critical the critical ones, the others all.
	/// </summary>
	public enum HealthCheckType
	{
		Critical,
		Medium,
		Manual
	}

	/// <summary>
	/// A problem found by the health check, and how to repair it.
	/// </summary>
	public class ErrorsAndRepair
	{
		public string category;
		/// <summary>
		/// Empty, an http:// link, or a command.
		/// </summary>
		public string cmdLine;
		public string message;
		public string repairAction;

		public ErrorsAndRepair(string category, string cmdLine, string message, string repairAction)
		{
			this.category = category;
			this.cmdLine = cmdLine;
			this.message = message;
			this.repairAction = repairAction;
		}
	}

	/// <summary>
	/// Hands the errors of a check to the window.
	/// </summary>
	public delegate void SendErrorDataDelegate(ArrayList errorsList);

	/// <summary>
	/// Checks the prerequisites named in Prerequisites.xml beside the program: each Error block
	/// there names a file or folder that must exist, and what to report when it does not.
	/// </summary>
	public class HealthCheck
	{
		private const string STR_PREREQUISITES_FILE = "Prerequisites.xml";
		private const string STR_PREREQUISITES_NOT_FOUND = "Prerequisites file not found";

		private static HealthCheck instance;
		private ArrayList errorList = new ArrayList();

		/// <summary>
		/// The type of the check started last.
		/// </summary>
		public HealthCheckType checkType;

		/// <summary>
		/// Raised with a copy of the errors at the end of each check.
		/// </summary>
		public event SendErrorDataDelegate ErrorData;

		private HealthCheck()
		{
		}

		/// <summary>
		/// Called to get the instance.
		/// </summary>
		public static HealthCheck Instance
		{
			get
			{
				if (null == instance)
				{
					instance = new HealthCheck();
				}
				return instance;
			}
		}

		/// <summary>
		/// The errors of the last check.
		/// </summary>
		public ArrayList ErrorList
		{
			get
			{
				return errorList;
			}
		}

		/// <summary>
		/// True when the last check found a problem.
		/// </summary>
		public bool GetStatus()
		{
			return errorList.Count > 0;
		}

		/// <summary>
		/// Runs a check of that type. A Manual check fills the Health Check window and shows it
		/// until it is closed.
		/// </summary>
		/// <param name="owner">The owner of the window, or null.</param>
		public void StartHealthCheck(HealthCheckType type, IWin32Window owner)
		{
			checkType = type;
			if (type == HealthCheckType.Manual)
			{
				FrmHealthCheck frmHealthCheck = FrmHealthCheck.Instance;
				StartHealthCheckInternal();
				frmHealthCheck.ShowDialog(owner);
			}
			else
				StartHealthCheckInternal();
		}

		/// <summary>
		/// Reads the prerequisites file anew and runs the checks that checkType covers. A missing
		/// prerequisites file is itself the one error.
		/// </summary>
		public void StartHealthCheckInternal()
		{
			errorList = new ArrayList();
			string file = Path.Combine(Application.StartupPath, STR_PREREQUISITES_FILE);
			if (!File.Exists(file))
				errorList.Add(new ErrorsAndRepair("Miscellaneous", "", STR_PREREQUISITES_NOT_FOUND, "Reinstall CyreZo"));
			else
			{
				XmlDocument document = new XmlDocument();
				document.Load(file);
				foreach (XmlElement block in document.SelectNodes("/Prerequisites/Error"))
				{
					if (checkType == HealthCheckType.Critical && block.GetAttribute("critical") != "true")
						continue;
					string path = Path.Combine(Application.StartupPath, block.GetAttribute("path"));
					if (!File.Exists(path) && !Directory.Exists(path))
						errorList.Add(new ErrorsAndRepair(block.GetAttribute("category"), block.GetAttribute("cmdLine"), block.GetAttribute("message"), block.GetAttribute("repairAction")));
				}
			}
			if (ErrorData != null)
				ErrorData(new ArrayList(errorList));
		}
	}
}
