// Stand-in for the Windows Script Host's WScript.Shell and its shortcuts, on systems without it:
// Interaction.CreateObject("WScript.Shell") finds this class by its ProgId in this assembly, built
// beside DLW.exe. In place of Windows' .lnk files a shortcut is a plain text of its properties,
// one "Name=value" a line.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace WScript {
	[ProgId("WScript.Shell")]
	public class Shell {
		public Shortcut CreateShortcut(string path) {
			return new Shortcut(path);
		}
	}

	public class Shortcut {
		private readonly string path;

		public string TargetPath { get; set; }
		public string Arguments { get; set; }
		public string WorkingDirectory { get; set; }
		public int WindowStyle { get; set; }
		public string Description { get; set; }
		public string IconLocation { get; set; }

		/// <summary>
		/// Reads the file at path when there is one.
		/// </summary>
		public Shortcut(string path) {
			this.path = path;
			TargetPath = Arguments = WorkingDirectory = Description = IconLocation = "";
			WindowStyle = 1;
			if(File.Exists(path)) {
				foreach(string line in File.ReadAllLines(path)) {
					int i = line.IndexOf('=');
					PropertyInfo p = i > 0 ? GetType().GetProperty(line.Substring(0, i)) : null;
					if(p != null) {
						p.SetValue(this, Convert.ChangeType(line.Substring(i + 1), p.PropertyType), null);
					}
				}
			}
		}

		public void Save() {
			StringBuilder sb = new StringBuilder();
			foreach(PropertyInfo p in GetType().GetProperties()) {
				sb.Append(p.Name).Append('=').Append(p.GetValue(this, null)).AppendLine();
			}
			File.WriteAllText(path, sb.ToString());
		}
	}
}
