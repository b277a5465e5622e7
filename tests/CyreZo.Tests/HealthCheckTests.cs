/*
 * Each test reruns itself in a child process in the build folder, writes or deletes
 * Prerequisites.xml there, runs the shared HealthCheck.Instance, and compares the messages in its
 * ErrorList in order.
 */
using System.Collections;
using System.Linq;
using Xunit;

namespace CyreZo.Tests
{
	public class HealthCheckTests
	{
		private static string[] Messages()
		{
			return HealthCheck.Instance.ErrorList.Cast<ErrorsAndRepair>().Select(error => error.message).ToArray();
		}

		[Fact]
		public void CriticalCheckCoversTheCriticalBlocksAndPresentFilesGiveNoError()
		{
			if (Child.RanInChild(this))
				return;
			Child.WritePrerequisites(new[] { "Miscellaneous", "GUI.exe", "true", "" }, new[] { "Skins", "Skins", "true", "" },
				new[] { "Cellular", "lost.exe", "true", "" }, new[] { "Plugins", "lost.dll", "false", "" });
			// GUI.exe and the Skins folder exist beside the program, so of the three critical
			// blocks only lost.exe is reported, and the non-critical lost.dll is left out.
			HealthCheck.Instance.StartHealthCheck(HealthCheckType.Critical, null);
			Assert.Equal(new[] { "lost.exe is missing" }, Messages());
			// The same instance rerun as a manual check adds the non-critical block after the
			// critical one.
			HealthCheck.Instance.checkType = HealthCheckType.Manual;
			HealthCheck.Instance.StartHealthCheckInternal();
			Assert.Equal(new[] { "lost.exe is missing", "lost.dll is missing" }, Messages());
		}

		[Fact]
		public void AMissingPrerequisitesFileIsAProblem()
		{
			if (Child.RanInChild(this))
				return;
			Child.Clean("Prerequisites.xml");
			HealthCheck.Instance.StartHealthCheck(HealthCheckType.Critical, null);
			Assert.True(HealthCheck.Instance.GetStatus());
			Assert.Equal(new[] { "Prerequisites file not found" }, Messages());
		}
	}
}
