using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using System.Xml.Linq;
using CyreZo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CyreZo.Tests
{
	/// <summary>
	/// The program finds its files beside its executable (Application.StartupPath), which for the
	/// test host is the SDK's folder. So the tests run the built program, or their own bodies in
	/// this executable, as processes of their own in the build folder, where those files are.
	/// </summary>
	public static class Child
	{
		public static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;
		/// <summary>
		/// Written by a child test that has run to its end, as an exit code of 0 alone may come
		/// from a call that ends the process.
		/// </summary>
		private const string Passed = "passed";

		[STAThread]
		static int Main(string[] args)
		{
			try
			{
				Type type = typeof(Child).Assembly.GetType(args[0]);
				type.GetMethod(args[1]).Invoke(Activator.CreateInstance(type), null);
				Console.Write(Passed);
				return 0;
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException);
				return 1;
			}
		}

		/// <summary>
		/// In the test host: runs the calling test in a child process, fails with what it threw
		/// there, and returns true. In the child: returns false, and the test goes on.
		/// </summary>
		public static bool RanInChild(object test, [CallerMemberName] string method = null)
		{
			if (Assembly.GetEntryAssembly() == typeof(Child).Assembly)
				return false;
			using (Process child = Start("CyreZo.Tests.exe", test.GetType().FullName + " " + method))
			{
				bool ended = child.WaitForExit(60000);
				if (!ended)
					child.Kill();
				string output = child.StandardOutput.ReadToEnd();
				Assert.True(ended && child.ExitCode == 0 && output.EndsWith(Passed), output);
			}
			return true;
		}

		/// <summary>
		/// Starts a program of the build folder under Mono, as the README does.
		/// </summary>
		public static Process Start(string file, string arguments)
		{
			ProcessStartInfo info = new ProcessStartInfo("mono", file + " " + arguments);
			info.WorkingDirectory = Folder;
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			info.EnvironmentVariables["MONO_IOMAP"] = "all";
			return Process.Start(info);
		}

		/// <summary>
		/// Runs CyreZo.exe, answers each message box it shows with Enter, and returns its exit code.
		/// </summary>
		public static int RunProgram(string arguments, out int boxes)
		{
			HashSet<string> answered = new HashSet<string>();
			using (Process program = Start("CyreZo.exe", arguments))
			{
				for (int i = 0; i < 100 && !program.WaitForExit(300); i++)
				{
					foreach (string box in Xdotool("search --onlyvisible --name ^CyreZo$"))
						if (answered.Add(box))
							Xdotool("key --window " + box + " Return");
				}
				bool ended = program.HasExited;
				if (!ended)
					program.Kill();
				Assert.True(ended, "CyreZo.exe " + arguments + " did not end");
				boxes = answered.Count;
				return program.ExitCode;
			}
		}

		public static string[] Xdotool(string arguments)
		{
			ProcessStartInfo info = new ProcessStartInfo("xdotool", arguments);
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			info.RedirectStandardError = true;
			using (Process xdotool = Process.Start(info))
			{
				string output = xdotool.StandardOutput.ReadToEnd();
				xdotool.WaitForExit();
				return output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
			}
		}

		/// <summary>
		/// Writes Prerequisites.xml with one Error block for each { category, path, critical, cmdLine }.
		/// </summary>
		public static void WritePrerequisites(params string[][] blocks)
		{
			XElement prerequisites = new XElement("Prerequisites");
			foreach (string[] block in blocks)
				prerequisites.Add(new XElement("Error", new XAttribute("category", block[0]), new XAttribute("path", block[1]),
					new XAttribute("critical", block[2]), new XAttribute("cmdLine", block[3]),
					new XAttribute("message", block[1] + " is missing"), new XAttribute("repairAction", "Restore " + block[1])));
			prerequisites.Save(Path.Combine(Folder, "Prerequisites.xml"));
		}

		/// <summary>
		/// Deletes the files that the runs leave in the build folder.
		/// </summary>
		public static void Clean(params string[] files)
		{
			foreach (string file in files)
				File.Delete(Path.Combine(Folder, file));
		}

		/// <summary>
		/// Opens the Health Check window as the launcher does for "hcstart MHC", and runs body while
		/// the window is shown; then closes it.
		/// </summary>
		public static void InWindow(Action<FrmHealthCheck> body)
		{
			Exception error = null;
			bool ran = false;
			EventHandler idle = null;
			idle = delegate
			{
				Application.Idle -= idle;
				ran = true;
				FrmHealthCheck form = FrmHealthCheck.Instance;
				try { body(form); }
				catch (Exception e) { error = e; }
				form.Close();
			};
			Application.Idle += idle;
			typeof(GUIContext).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(string) }, null).Invoke(new object[] { "MHC" });
			Assert.True(ran, "the window was not shown");
			if (error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
		}

		/// <summary>
		/// A private field of the window, such as one of its grids.
		/// </summary>
		public static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		/// <summary>
		/// Calls a control's protected event method, as the window system does for input.
		/// </summary>
		public static void Raise(Control control, string method, EventArgs e)
		{
			control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
		}
	}
}
