using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace CyreZo.Tests
{
	/// <summary>
	/// CyreZo.exe run as a user runs it, under Mono in the build folder.
	/// </summary>
	public class LauncherTests
	{
		private static readonly string[] MainProgram = { "Miscellaneous", "GUI.exe", "true", "" };

		/// <summary>
		/// CyreZo.exe shows one message box, ends with exit code 0 once it is answered, and does
		/// not start GUI.exe.
		/// </summary>
		private static void AssertOneMessageAndNoStart(string arguments)
		{
			Child.Clean("GUI.log");
			int boxes;
			Assert.Equal(0, Child.RunProgram(arguments, out boxes));
			Assert.Equal(1, boxes);
			Thread.Sleep(1000);
			Assert.False(File.Exists(Path.Combine(Child.Folder, "GUI.log")));
		}

		[Fact]
		public void RefusedStartShowsTheMessageAndRunsNoCheck()
		{
			Child.WritePrerequisites(MainProgram);
			AssertOneMessageAndNoStart("start");
		}

		[Fact]
		public void CriticalProblemShowsTheErrorAndStartsNothing()
		{
			Child.WritePrerequisites(MainProgram, new[] { "Wireless Drivers", "lost.sys", "true", "" });
			AssertOneMessageAndNoStart("hcstart");
		}

		[Fact]
		public void CriticalCheckPassedStartsGuiExeDespiteANonCriticalProblem()
		{
			Child.WritePrerequisites(MainProgram, new[] { "Plugins", "lost.dll", "false", "" });
			Child.Clean("GUI.log");
			int boxes;
			Assert.Equal(0, Child.RunProgram("HCStart", out boxes));
			Assert.Equal(0, boxes);
			string log = Path.Combine(Child.Folder, "GUI.log"), line = "";
			for (int i = 0; i < 50 && !line.EndsWith(" zmstart"); i++)
			{
				Thread.Sleep(200);
				line = File.Exists(log) ? File.ReadAllText(log).Trim() : "";
			}
			Assert.EndsWith(" zmstart", line);
		}

		[Fact]
		public void CloseEndsTheProgram()
		{
			Child.WritePrerequisites(MainProgram);
			using (Process program = Child.Start("CyreZo.exe", "hcstart MHC"))
			{
				string window = null;
				for (int i = 0; i < 50 && window == null; i++)
				{
					Thread.Sleep(200);
					window = Child.Xdotool("search --onlyvisible --name \"^Health Check$\"").FirstOrDefault();
				}
				Assert.NotNull(window);
				// Mono scales the form from its AutoScaleBaseSize: the middle of the Close button,
				// (380, 449) in the designed 440 x 470 window, is found in proportion.
				string[] size = Child.Xdotool("getwindowgeometry " + window).Last().Split(' ').Last().Split('x');
				Child.Xdotool("mousemove --window " + window + " " + 380 * int.Parse(size[0]) / 440 + " " + 449 * int.Parse(size[1]) / 470 + " click 1");
				bool ended = program.WaitForExit(10000);
				if (!ended)
					program.Kill();
				Assert.True(ended);
				Assert.Equal(0, program.ExitCode);
			}
		}

		[Fact]
		public void AnExceptionIsLoggedWithTimeLevelSourceAndMessage()
		{
			File.WriteAllText(Path.Combine(Child.Folder, "Prerequisites.xml"), "<Prerequisites>");
			Child.Clean("ErrorLog.txt");
			int boxes;
			Assert.Equal(0, Child.RunProgram("hcstart", out boxes));
			Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d \[ERROR\] CyreZo: System\.Xml\.XmlException: ",
				File.ReadAllText(Path.Combine(Child.Folder, "ErrorLog.txt")));
		}
	}
}
