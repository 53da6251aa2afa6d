/*
 * Drives the running program's tray. A Refresh replaces the Tray object, and OK in the settings
 * window both saves the target and rebuilds the tray.
 */
using DLW.Properties;
using System.Windows.Forms;
using Xunit;
using static DLW.Tests.ProgramFixture;

namespace DLW.Tests {
	[Collection("Program")]
	public class ProgramTests {
		[Fact]
		public void TrayHasOneIconForEachTwoTargetsAndRefreshBuildsANewOne() {
			Settings.Default.Target = "Dlw";
			Tray old = Current;
			Run(() => Program.Refresh(null));
			Tray tray = Current;
			Assert.NotSame(old, tray);
			int n = Watcher.Get().Length;
			// Two watchers share an icon, rounded up, so five watchers give three icons.
			Assert.Equal((n + 1) / 2, tray.NativeWindow.Length);
			NotifyIcon[] icons = (NotifyIcon[])Field(typeof(Tray), tray, "tray");
			// Icon 0 shows the last two targets.
			Assert.Equal("DLW [ LAN / WLAN ]", icons[0].Text);
			// The popup's lines come from every watcher.
			Run(() => tray.ShowPopup(null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
		}

		[Fact]
		public void SettingsWindowSavesOnOkAndRebuildsTheTray() {
			Settings.Default.Target = "Dl";
			Tray old = Current;
			MainForm form = OpenSettings();
			Run(() => {
				((CheckBox)Field(typeof(MainForm), form, "WKeylock")).Checked = true;
				((CheckBox)Field(typeof(MainForm), form, "WEthernet")).Checked = false;
				((Button)Field(typeof(MainForm), form, "btnOk")).PerformClick();
			});
			// Reload reads the saved settings back, so the check sees what OK stored and not only
			// the values in memory.
			Settings.Default.Reload();
			Assert.Equal("Dk", Settings.Default.Target);
			Assert.NotSame(old, Current);
			// Program.Show's FormClosed handler clears this field once OK has closed the window.
			Assert.Null(Field(typeof(Program), null, "form"));
		}
	}
}
