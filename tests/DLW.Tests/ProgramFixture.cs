using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DLW.Tests {
	[CollectionDefinition("Program")]
	public class ProgramCollection: ICollectionFixture<ProgramFixture> {
	}

	/// <summary>
	/// Starts the program as a user does, through Program.Main on a thread of its own, and exits
	/// it from the tray menu at the end. The tests share it and run one at a time.
	/// </summary>
	public class ProgramFixture: IDisposable {
		private readonly Thread thread;

		public ProgramFixture() {
			thread = new Thread(() => typeof(Program).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null));
			thread.Start();
			while(Current == null) {
				Thread.Sleep(50);
			}
		}

		public void Dispose() {
			Run(() => Program.cms.Items[Program.cms.Items.Count - 1].PerformClick());
			thread.Join();
		}

		internal static Tray Current {
			get {
				return (Tray)Field(typeof(Program), null, "tray");
			}
		}

		internal static Watcher[] Watchers(Tray tray) {
			return (Watcher[])Field(typeof(Tray), tray, "watcher");
		}

		internal static object Field(Type type, object instance, string name) {
			return type.GetField(name, BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(instance);
		}

		/// <summary>
		/// Runs on the program's UI thread.
		/// </summary>
		internal static T Run<T>(Func<T> f) {
			return (T)Program.cms.Invoke(f);
		}
		internal static void Run(Action a) {
			Program.cms.Invoke(a);
		}

		/// <summary>
		/// Waits up to ms for a condition checked on the UI thread.
		/// </summary>
		internal static bool Wait(Func<bool> condition, int ms) {
			for(int start = Environment.TickCount; !Run(condition); Thread.Sleep(50)) {
				if(Environment.TickCount - start > ms) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Opens the settings window from the menu's handler and waits until it is shown.
		/// </summary>
		internal static MainForm OpenSettings() {
			Run(() => Program.Show(null, EventArgs.Empty));
			MainForm form = Run(() => (MainForm)Field(typeof(Program), null, "form"));
			Assert.True(Wait(() => Field(typeof(MainForm), form, "Timer") != null, 10000));
			return form;
		}

		internal static string Sh(string command) {
			using(Process p = Process.Start(new ProcessStartInfo("bash", "-c \"" + command + "\"") {
				UseShellExecute = false,
				RedirectStandardOutput = true
			})) {
				string output = p.StandardOutput.ReadToEnd().Trim();
				p.WaitForExit();
				Assert.True(p.ExitCode == 0, command);
				return output;
			}
		}
	}
}
