/*
 * Checks the settings window's desktop-shortcut box against the file on disk. A shortcut to the
 * running program shows Checked, one to another file shows Indeterminate, and no file shows
 * Unchecked.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static DLW.Tests.ProgramFixture;

namespace DLW.Tests {
	[Collection("Program")]
	public class ShortcutTests {
		/// <summary>
		/// The box's state as the settings window reads it back.
		/// </summary>
		private static CheckBox Box(MainForm form, string name) {
			return Run(() => {
				CheckBox box = (CheckBox)Field(typeof(MainForm), form, name);
				// The private reader runs on the UI thread each time, so the box is read again
				// after every change to the shortcut file.
				typeof(MainForm).GetMethod("getShortcutStateIntoCheckbox", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { box });
				return box;
			});
		}

		[Fact]
		public void DesktopShortcutIsCreatedReadBackAndDeleted() {
			string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
			// This does nothing when the folder already exists; a test host may not have one.
			Directory.CreateDirectory(desktop);
			string shortcut = Path.Combine(desktop, "DLW.lnk");
			// As the settings window makes it: to the program that runs.
			Assert.Null(ShortcutFile.CreateShortcutFile(desktop, "DLW", Assembly.GetEntryAssembly().Location, 0, "DLW"));
			MainForm form = OpenSettings();
			try {
				Assert.Equal(CheckState.Checked, Box(form, "chkShortcutDesktop").CheckState);
				Assert.False(Box(form, "chkShortcutQuickLaunch").Enabled);

				string other = typeof(Program).Assembly.Location;
				Assert.Null(ShortcutFile.CreateShortcutFile(desktop, "DLW", other, 0, "DLW"));
				Assert.Equal(other, ShortcutFile.ToRealPath(shortcut));
				Assert.Equal(CheckState.Indeterminate, Box(form, "chkShortcutDesktop").CheckState);

				Assert.Null(ShortcutFile.Delete(ShortcutFile.ToShortcutPath(desktop, "DLW", false)));
				Assert.False(File.Exists(shortcut));
				Assert.Equal(CheckState.Unchecked, Box(form, "chkShortcutDesktop").CheckState);
			} finally {
				// Closing the window in finally lets the next OpenSettings make a new window even
				// when an assertion has failed.
				Run(() => form.Close());
			}
		}
	}
}
