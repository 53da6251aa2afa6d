using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DLW {
	internal static class Program {
		[DllImport("user32")]
		internal static extern IntPtr GetForegroundWindow();
		[DllImport("user32")]
		internal static extern bool SetForegroundWindow(IntPtr hWnd);

		internal static readonly bool isJP = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja";
		internal static readonly string FileDescription = ((AssemblyTitleAttribute)Attribute.GetCustomAttribute(
			typeof(Program).Assembly, typeof(AssemblyTitleAttribute))).Title;
		internal static readonly string ProductName = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(
			typeof(Program).Assembly, typeof(AssemblyProductAttribute))).Product;
		internal static Icon Icon {
			get {
				return Icon.ExtractAssociatedIcon(typeof(Program).Assembly.Location);
			}
		}

		/// <summary>
		/// The tray menu that every icon shares, and its key-lock submenu, shown by a KeyLock
		/// watcher.
		/// </summary>
		internal static ContextMenuStrip cms;
		internal static ToolStripMenuItem KeyLock;
		private static Tray tray;
		private static MainForm form;

		[STAThread]
		private static void Main() {
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			cms = new ContextMenuStrip();
			cms.Items.Add(isJP ? "設定(&S)..." : "&Settings...", null, Show);
			cms.Items.Add(KeyLock = new ToolStripMenuItem(isJP ? "キーロック(&K)" : "&Key Lock") {
				Visible = false
			});
			cms.Items.Add(new ToolStripSeparator());
			cms.Items.Add(isJP ? "終了(&X)" : "E&xit", null, delegate {
				Application.Exit();
			});
			// KeyLock.Check invokes on the menu from the tray's timer thread, so its window handle
			// is made before the tray.
			IntPtr handle = cms.Handle;
			tray = new Tray(null);
			Application.Run();
			tray.Dispose();
		}

		/// <summary>
		/// Opens the settings window, one at a time.
		/// </summary>
		internal static void Show(object sender, EventArgs e) {
			if(form == null) {
				form = new MainForm();
				form.FormClosed += delegate {
					form = null;
				};
				form.Show();
			}
			form.Activate();
		}

		/// <summary>
		/// Rebuilds the tray, with message as its balloon (null: none). Tray.Check calls it on its
		/// timer thread, so the rebuild is passed to the UI thread.
		/// </summary>
		internal static void Refresh(string message) {
			if(cms.InvokeRequired) {
				cms.BeginInvoke((MethodInvoker)delegate {
					Refresh(message);
				});
				return;
			}
			tray.Dispose();
			tray = new Tray(message);
		}
	}
}
