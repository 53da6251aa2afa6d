/*
 * Creates, reads and deletes Windows .lnk shortcut files through the late-bound WScript.Shell COM
 * object. Each static wrapper opens a private instance for one path inside a using block, so both
 * COM objects are released. Each wrapper turns any exception into a fallback: an empty string for
 * reads, or an error message for create and delete, where null means success. ToShortcutPath and
 * IsShortcutFile work only on path strings and the file system.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace DLW {
	internal class ShortcutFile: IDisposable {
		/// <summary>
		/// Returns the first existing match for shortcutName.lnk, searching subfolders too when
		/// subdir is set; with no match it returns the path the shortcut would have directly in
		/// dirname.
		/// </summary>
		internal static string ToShortcutPath(string dirname, string shortcutName, bool subdir) {
			SearchOption so = SearchOption.TopDirectoryOnly;
			if(subdir) {
				so = SearchOption.AllDirectories;
			}
			string[] files = Directory.GetFiles(dirname, shortcutName + ".lnk", so);
			if(files.Length > 0) {
				return files[0];
			}
			return Path.Combine(dirname,  shortcutName + ".lnk");
		}

		internal static bool IsShortcutFile(string fullPath) {
			// Compares the text after the last dot, ignoring case; a path with no dot is compared
			// whole, since LastIndexOf gives -1 and the substring starts at 0.
			return fullPath.Substring(fullPath.LastIndexOf('.') + 1).Equals("lnk", StringComparison.OrdinalIgnoreCase);
		}

		internal static string ToRealPath(string fullPath) {
			try {
				using(ShortcutFile sc = new ShortcutFile(fullPath)) {
					return sc.ToRealPath();
				}
			} catch(Exception) {
			}
			return "";
		}
		/// <summary>
		/// startArgs comes from the Arguments property, read before TargetPath; on any failure both
		/// results are empty strings.
		/// </summary>
		internal static string ToRealPath(string fullPath,out string startArgs) {
			try {
				using(ShortcutFile sc = new ShortcutFile(fullPath)) {
					startArgs = sc.GetArguments();
					return sc.ToRealPath();
				}
			} catch(Exception) {
			}
			startArgs = "";
			return "";
		}

		internal static string CreateShortcutFile(string dirname, string shortcutName, string execPath, int iconShortcutNo, string description) {
			try {
				using(ShortcutFile sc = new ShortcutFile(Path.Combine(dirname, shortcutName + ".lnk"))) {
					sc.CreateShortcutFile(execPath, iconShortcutNo, description);
				}
				return null;
			} catch(Exception e) {
				return "ショートカットを作成できません：" + e.Message;
			}
		}

		internal static string Delete(string fullPath) {
			try {
				FileInfo fi = new FileInfo(fullPath);
				if(fi.Exists) {
					// The read-only flag is cleared by resetting all attributes to Normal, so that
					// Delete is not refused.
					if((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) {
						fi.Attributes = FileAttributes.Normal;
					}
					fi.Delete();
					return null;
				} else {
					return "ショートカットファイルは既に削除されています";
				}
			} catch(Exception e) {
				return "ショートカットを削除できません：" + e.Message;
			}
		}

		/// <summary>
		/// COM objects for one path; both stay null until the constructor's late-bound calls
		/// succeed.
		/// </summary>
		private object shortcut;
		private object wshShell;
		/// <summary>
		/// COM failures release what was made and are passed on to the static wrappers, which
		/// catch them.
		/// </summary>
		private ShortcutFile(string fullPath) {
			if(!Directory.Exists(Path.GetDirectoryName(fullPath))) {
				throw new DirectoryNotFoundException(Path.GetDirectoryName(fullPath));
			}
			try {
				wshShell = Microsoft.VisualBasic.Interaction.CreateObject("WScript.Shell");
				Type t = wshShell.GetType();
				shortcut = t.InvokeMember(
					"CreateShortcut",
					BindingFlags.InvokeMethod,
					null,
					wshShell,
					new object[] { fullPath }
				);
			} catch(Exception) {
				Dispose();
				throw;
			}
		}
		/// <summary>
		/// Releases each COM object that was created and ignores release errors, so it can run on a
		/// half-built instance from the constructor's catch.
		/// </summary>
		public void Dispose() {
			if(shortcut != null) {
				try {
					Marshal.FinalReleaseComObject(shortcut);
				} catch(Exception) {
				}
			}
			if(wshShell != null) {
				try {
					Marshal.FinalReleaseComObject(wshShell);
				} catch(Exception) {
				}
			}
		}

		private string ToRealPath() {
			return shortcut.GetType().InvokeMember(
				"TargetPath",
				BindingFlags.GetProperty,
				null,
				shortcut,
				null
			).ToString();
		}

		private string GetArguments() {
			return shortcut.GetType().InvokeMember(
				"Arguments",
				BindingFlags.GetProperty,
				null,
				shortcut,
				null
			).ToString();
		}

		private void CreateShortcutFile(string execPath, int iconShortcutNo, string description) {
			shortcut.GetType().InvokeMember(
				"TargetPath",
				BindingFlags.SetProperty,
				null,
				shortcut,
				new object[] { execPath }
			);

			// 作業ディレクトリはカレントディレクトリ
			shortcut.GetType().InvokeMember(
				"WorkingDirectory",
				BindingFlags.SetProperty,
				null,
				shortcut,
				new object[] { Environment.CurrentDirectory }
			);

			// ウィンドウは通常
			shortcut.GetType().InvokeMember(
				"WindowStyle",
				BindingFlags.SetProperty,
				null,
				shortcut,
				new object[] { 1 }
			);

			shortcut.GetType().InvokeMember(
				"Description",
				BindingFlags.SetProperty,
				null,
				shortcut,
				new object[] { description }
			);
			// IconLocation takes the form "path,index": app.exe with index 2 gives "app.exe,2".
			shortcut.GetType().InvokeMember(
				"IconLocation",
				BindingFlags.SetProperty,
				null,
				shortcut,
				new object[] { execPath + "," + iconShortcutNo.ToString("0") }
			);
			// The properties set above reach disk only when Save writes the .lnk file.
			shortcut.GetType().InvokeMember(
				"Save",
				BindingFlags.InvokeMethod,
				null,
				shortcut,
				null
			);
		}
	}
}
