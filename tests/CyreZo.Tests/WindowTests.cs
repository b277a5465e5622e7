/*
 * Each test reruns itself in a child process, writes Prerequisites.xml, and opens the Health Check
 * window through Child.InWindow. It then reads the window's two grids by private field and drives
 * them by raising the mouse and click methods that a real click would reach. The category grid has
 * one row per category with a skin image in cell 1, and here rows 0 and 2 are the wireless-driver
 * and plugin categories. The issue grid lists the chosen category's issues, with the message in
 * cell 2 and the repair action in cell 3.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GUIFuncLib;
using Infragistics.Win;
using MelsatiaGUILib;
using Xunit;

namespace CyreZo.Tests
{
	/// <summary>
	/// The Health Check window, opened and filled as "hcstart MHC" does, driven through its handlers.
	/// </summary>
	public class WindowTests
	{
		private static readonly string[] WirelessLink = { "Wireless Drivers", "lost/wlan.inf", "false", "http://localhost/help/wlan" };
		private static readonly string[] PluginMissing = { "Plugins", "lost/plugin.dll", "false", "" };

		private static ZMAdvanceDataGrid Categories(FrmHealthCheck form) { return Child.Field<ZMAdvanceDataGrid>(form, "zmGridCheck"); }
		private static ZMAdvanceDataGrid Issues(FrmHealthCheck form) { return Child.Field<ZMAdvanceDataGrid>(form, "zmAdvanceDataGrid1"); }

		private static string[] Messages(FrmHealthCheck form)
		{
			return Issues(form).Rows.Select(row => row.Cells[2].Text).ToArray();
		}

		private static object Status(FrmHealthCheck form, int category)
		{
			// The cell holds one of the skin's images, so tests compare it by reference with the
			// red cross or green tick.
			return Categories(form).Rows[category].Cells[1].Value;
		}

		/// <summary>
		/// Moves the mouse onto the cell and clicks it, as the window system reports that.
		/// </summary>
		private static void Click(ZMAdvanceDataGrid grid, int column, int row)
		{
			// Row -1 addresses the column header, which the sorting test clicks.
			Rectangle cell = grid.GetCellDisplayRectangle(column, row, false);
			MouseEventArgs mouse = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
			// The move comes first so the grid sees the pointer over the cell, which the cursor
			// check relies on, before the press, release and the two click methods.
			Child.Raise(grid, "OnMouseMove", mouse);
			Child.Raise(grid, "OnMouseDown", mouse);
			Child.Raise(grid, "OnMouseUp", mouse);
			Child.Raise(grid, "OnClick", EventArgs.Empty);
			Child.Raise(grid, "OnMouseClick", mouse);
		}

		[Fact]
		public void ManualCheckFillsTheWindow()
		{
			if (Child.RanInChild(this))
				return;
			// Skins exists and the other two files do not, so two errors are found, as the log
			// line checked after the window closes shows.
			Child.WritePrerequisites(WirelessLink, new[] { "Skins", "Skins", "false", "" }, PluginMissing);
			Child.Clean("ErrorLog.txt");
			Child.InWindow(form =>
			{
				SkinResources skin = SkinResources.GetSkin();
				Assert.Equal(new[] { skin.IMAGES_RED_CROSS, skin.IMAGES_GREEN_TICK, skin.IMAGES_RED_CROSS, skin.IMAGES_GREEN_TICK, skin.IMAGES_GREEN_TICK },
					Enumerable.Range(0, 5).Select(category => Status(form, category)));
				// Only the first category's issues are listed at first, so the plugin issue is not
				// shown.
				Assert.Equal(new[] { "lost/wlan.inf is missing" }, Messages(form));
				Assert.Equal("Restore lost/wlan.inf", Issues(form).Rows[0].Cells[3].Text);
				Assert.True(Issues(form).DisplayLayout.Bands[0].Columns[1].Hidden);
				Assert.Equal("Close", Child.Field<ImgButton>(form, "imgButtonCancel").Caption);
			});
			Assert.Contains("[DEBUG] FrmHealthCheck: Errors Count 2", File.ReadAllText(Path.Combine(Child.Folder, "ErrorLog.txt")));
		}

		[Fact]
		public void ChoosingACategoryListsItsIssues()
		{
			if (Child.RanInChild(this))
				return;
			Child.WritePrerequisites(WirelessLink, PluginMissing);
			Child.InWindow(form =>
			{
				// Row 2 is the plugin category; choosing it replaces the listed issues with its
				// own.
				Click(Categories(form), 0, 2);
				Assert.Equal(new[] { "lost/plugin.dll is missing" }, Messages(form));
			});
		}

		[Fact]
		public void RepairWritesAndRunsTheCommandAndMarksTheIssuePerformed()
		{
			if (Child.RanInChild(this))
				return;
			Child.WritePrerequisites(WirelessLink, PluginMissing);
			Child.Clean("commandLine.bat", "iexplore.log");
			Child.InWindow(form =>
			{
				ZMAdvanceDataGrid issues = Issues(form);
				// The message cell has no hand cursor: a click there does nothing.
				Click(issues, 2, 0);
				Assert.Equal(Cursors.Default, issues.Cursor);
				Assert.False(File.Exists(Path.Combine(Child.Folder, "commandLine.bat")));
				Click(issues, 3, 0);
				Assert.Equal(new[] { "http://localhost/help/wlan" }, File.ReadAllLines(Path.Combine(Child.Folder, "commandLine.bat")).Where(line => line != ""));
				Assert.Equal("Repair Action Performed", issues.Rows[0].Cells[3].Text);
				Assert.Equal(DefaultableBoolean.True, issues.Rows[0].Cells[3].Appearance.FontData.Bold);
				// The category turns green because its only issue is now performed.
				Assert.Same(SkinResources.GetSkin().IMAGES_GREEN_TICK, Status(form, 0));
				Assert.EndsWith(" http://localhost/help/wlan", File.ReadAllText(Path.Combine(Child.Folder, "iexplore.log")).Trim());
			});
		}

		[Fact]
		public void RepairAfterSortingByAHeaderMarksTheClickedIssue()
		{
			if (Child.RanInChild(this))
				return;
			Child.WritePrerequisites(WirelessLink, new[] { "Wireless Drivers", "lost/wlan.sys", "false", "http://localhost/help/sys" });
			Child.InWindow(form =>
			{
				ZMAdvanceDataGrid issues = Issues(form);
				// After two clicks on the message header the rows stand in descending order,
				// wlan.sys before wlan.inf.
				Click(issues, 2, -1);
				Click(issues, 2, -1);
				Assert.Equal(new[] { "lost/wlan.sys is missing", "lost/wlan.inf is missing" }, Messages(form));
				Click(issues, 3, 0);
				// The mark goes to the row that was clicked after sorting, not to the first issue
				// in file order, so the category stays red while wlan.inf is pending.
				Assert.Equal(new[] { "Repair Action Performed", "Restore lost/wlan.inf" }, issues.Rows.Select(row => row.Cells[3].Text));
				Assert.Same(SkinResources.GetSkin().IMAGES_RED_CROSS, Status(form, 0));
				// Choosing the category again lists its issues from the window's table of all issues.
				Click(Categories(form), 0, 2);
				Click(Categories(form), 0, 0);
				// The performed mark survives relisting the category.
				Assert.Equal(new[] { "Repair Action Performed", "Restore lost/wlan.inf" }, issues.Rows.Select(row => row.Cells[3].Text));
			});
		}

		[Fact]
		public void CloseEndsOnlyTheWindowWhichThenOpensAgainFilled()
		{
			if (Child.RanInChild(this))
				return;
			Child.WritePrerequisites(WirelessLink, PluginMissing);
			// Closing with the button ends only the window, since the next InWindow shows it again
			// with the same results.
			Child.InWindow(form => Child.Raise(Child.Field<ImgButton>(form, "imgButtonCancel"), "OnClick", EventArgs.Empty));
			Child.InWindow(form =>
			{
				Assert.Equal(new[] { "lost/wlan.inf is missing" }, Messages(form));
				Assert.Same(SkinResources.GetSkin().IMAGES_RED_CROSS, Status(form, 2));
			});
		}

		[Fact]
		public void ACategoryStaysPendingUntilEachIssueIsPerformedAndASubfolderCommandIsWrittenThere()
		{
			if (Child.RanInChild(this))
				return;
			// The folder part of the command decides where commandLine.bat is written, and its
			// first line keeps only the file name.
			Child.WritePrerequisites(new[] { "Wireless Drivers", "lost/driver.sys", "false", @"Tools\\fix.bat" }, WirelessLink);
			Directory.CreateDirectory(Path.Combine(Child.Folder, "Tools"));
			Child.Clean(Path.Combine("Tools", "commandLine.bat"));
			Child.InWindow(form =>
			{
				// Mono cannot start the batch file that the click has written.
				TargetInvocationException error = Assert.Throws<TargetInvocationException>(() => Click(Issues(form), 3, 0));
				// Reflection wraps the failure to start the batch file, so the Win32Exception
				// comes as the inner exception.
				Assert.IsType<Win32Exception>(error.InnerException);
				Assert.Equal("fix.bat", File.ReadAllLines(Path.Combine(Child.Folder, "Tools", "commandLine.bat"))[0]);
				// The row is marked performed although the command failed to start, and the
				// category stays red for its other issue.
				Assert.Equal("Repair Action Performed", Issues(form).Rows[0].Cells[3].Text);
				Assert.Same(SkinResources.GetSkin().IMAGES_RED_CROSS, Status(form, 0));
			});
		}

		[Fact]
		public void RefreshShowsTheNewResult()
		{
			if (Child.RanInChild(this))
				return;
			Child.WritePrerequisites(new[] { "Wireless Drivers", "later.txt", "false", "" }, PluginMissing);
			Child.Clean("later.txt");
			Child.InWindow(form =>
			{
				// The file is created only after the window is shown, so the first check reported
				// it missing and the refresh finds it.
				File.WriteAllText(Path.Combine(Child.Folder, "later.txt"), "");
				Child.Raise(Child.Field<ImgButton>(form, "imgButtonRefresh"), "OnClick", EventArgs.Empty);
				Assert.Empty(Messages(form));
				Assert.Same(SkinResources.GetSkin().IMAGES_GREEN_TICK, Status(form, 0));
				// The refresh leaves the plugin category red because its file is still missing.
				Assert.Same(SkinResources.GetSkin().IMAGES_RED_CROSS, Status(form, 2));
			});
		}

		[Fact]
		public void TheMissingPrerequisitesFileIsLeftOutOfTheWindow()
		{
			if (Child.RanInChild(this))
				return;
			Child.Clean("Prerequisites.xml");
			Child.InWindow(form =>
			{
				// The one error in ErrorList is the missing file itself, and it gets no row in the
				// issue grid.
				Assert.Single(HealthCheck.Instance.ErrorList);
				Assert.Empty(Issues(form).Rows);
			});
		}
	}
}
