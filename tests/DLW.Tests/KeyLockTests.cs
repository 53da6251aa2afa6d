/*
 * Tests the key-lock lamp against the real keyboard. Each test first clears Caps, Num and Scroll
 * Lock with synthetic key presses, then sets a target with 'k' and rebuilds the tray on the UI
 * thread. It then presses keys or clicks the menu and waits for the program to react.
 */
using DLW.Properties;
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static DLW.Tests.ProgramFixture;

namespace DLW.Tests {
	[Collection("Program")]
	public class KeyLockTests {
		[DllImport("user32")]
		private static extern int GetKeyState(int vKey);
		[DllImport("user32")]
		private static extern int SendInput(int nInputs, int[] pInputs, int cbsize);

		private static bool IsKeyLocked(Keys key) {
			return (GetKeyState((int)key) & 1) != 0;
		}

		/// <summary>
		/// A key press made outside the menu: down and up of each key, as Windows' INPUT of 28
		/// bytes (40 in a 64-bit process) with the keyboard part after the pointer-aligned type.
		/// </summary>
		private static void Press(params Keys[] keys) {
			// In a 64-bit process, size is 10 ints and head is 2, so each INPUT has its virtual
			// key at int 2 and its flags at int 3; type 1 is a keyboard input and flag 2 marks the
			// key-up half.
			int size = IntPtr.Size == 8 ? 10 : 7, head = IntPtr.Size / 4;
			int[] inputs = new int[keys.Length * 2 * size];
			for(int i = 0; i < keys.Length * 2; i++) {
				inputs[i * size] = 1;
				inputs[i * size + head] = (int)keys[i / 2];
				inputs[i * size + head + 1] = i % 2 * 2;
			}
			SendInput(keys.Length * 2, inputs, size * 4);
		}

		private static void Start(string target) {
			foreach(Keys key in new Keys[] { Keys.Capital, Keys.NumLock, Keys.Scroll }) {
				// Lock keys left on by an earlier test are switched off, so every test starts with
				// all three off.
				if(IsKeyLocked(key)) {
					Press(key);
				}
			}
			Settings.Default.Target = target;
			Run(() => Program.Refresh(null));
		}

		[Fact]
		public void DisabledKeysAreRestoredAndTheOthersLeftAlone() {
			Start("kc2");
			Press(Keys.Capital);
			Assert.True(Wait(() => !IsKeyLocked(Keys.Capital), 2000));

			Start("kn0");
			Press(Keys.NumLock, Keys.Scroll);
			Assert.True(Wait(() => !IsKeyLocked(Keys.NumLock), 2000));
			// Half a second gives the watcher time to undo Scroll Lock as well, if it were going
			// to, before the check that Scroll Lock stayed on.
			Thread.Sleep(500);
			Assert.True(IsKeyLocked(Keys.Scroll));
			Press(Keys.Scroll);
		}

		[Fact]
		public void MenuTogglesCapsLockAndTheIcon() {
			Start("k");
			Watcher keyLock = Watchers(Current)[0];
			NotifyIcon icon = ((NotifyIcon[])Field(typeof(Tray), Current, "tray"))[0];
			Assert.Equal(0, keyLock.Check(0) & 1);
			Run(() => Program.KeyLock.DropDownItems[0].PerformClick());
			Assert.True(IsKeyLocked(Keys.Capital));
			Assert.True(Wait(() => icon.Text == "DLW [ Caps:ON, ScrLk:off, NumLk:off ]", 2000));
			Assert.Equal(1, keyLock.Check(0) & 1);
			Press(Keys.Capital);
		}
	}
}
