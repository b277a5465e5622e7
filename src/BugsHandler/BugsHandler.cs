using System;
using System.IO;
using System.Windows.Forms;

namespace BugsHandler
{
	/// <summary>
	/// The level of a logged message.
	/// </summary>
	public enum LogInfoLevel
	{
		DEBUG,
		INFO
	}

	/// <summary>
	/// Writes the program's error log, ErrorLog.txt beside the program: one line a call with the
	/// time, the level, the source and the message.
	/// </summary>
	public class BugsHandler
	{
		private const string STR_LOG_FILE = "ErrorLog.txt";

		private static BugsHandler instance;

		private BugsHandler()
		{
		}

		/// <summary>
		/// Called to get the instance.
		/// </summary>
		public static BugsHandler Instance
		{
			get
			{
				if (null == instance)
				{
					instance = new BugsHandler();
				}
				return instance;
			}
		}

		/// <summary>
		/// Logs an exception: its type, message and stack trace.
		/// </summary>
		public void Log(Exception ex, string source)
		{
			Write("ERROR", source, ex.GetType().FullName + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
		}

		/// <summary>
		/// Logs a message at the given level.
		/// </summary>
		public void Log(LogInfoLevel level, string message, string source)
		{
			Write(level.ToString(), source, message);
		}

		private void Write(string level, string source, string message)
		{
			lock (this)
			{
				File.AppendAllText(Path.Combine(Application.StartupPath, STR_LOG_FILE),
					DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " [" + level + "] " + source + ": " + message + Environment.NewLine);
			}
		}
	}
}
