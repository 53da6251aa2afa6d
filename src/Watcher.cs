using DLW.Properties;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace DLW {
	internal class Watcher: IDisposable {
		[DllImport("kernel32")]
		private static extern uint GetLogicalDrives();
		[DllImport("kernel32")]
		private static extern uint GetDriveType(string lpRootPathName);
		[DllImport("kernel32")]
		private static extern IntPtr CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode,
			IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);
		[DllImport("kernel32")]
		private static extern bool DeviceIoControl(IntPtr hDevice, uint dwIoControlCode, IntPtr lpInBuffer, int nInBufferSize,
			byte[] lpOutBuffer, int nOutBufferSize, out int lpBytesReturned, IntPtr lpOverlapped);
		[DllImport("kernel32")]
		private static extern bool CloseHandle(IntPtr hObject);

		private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);
		private const uint IOCTL_STORAGE_GET_DEVICE_NUMBER = 0x2D1080;
		private const uint IOCTL_DISK_PERFORMANCE = 0x70020;

		/// <summary>
		/// The drive list as last read by Refresh.
		/// </summary>
		private static uint drives = GetLogicalDrives();
		/// <summary>
		/// The physical disk number behind each character that the last aggregated Get made. It is
		/// replaced whole, so a reader on another thread sees one map or the other.
		/// </summary>
		private static volatile Dictionary<char, int> disks = new Dictionary<char, int>();

		internal readonly char drive;
		internal long rdCount;
		internal long wrCount;
		/// <summary>
		/// Environment.TickCount of the last read and of the last write.
		/// </summary>
		internal int q;
		internal int r;
		private readonly int TDelay = Settings.Default.TDelay;

		internal Watcher(char drive) {
			this.drive = drive;
		}

		internal static bool Contains(char option) {
			return Settings.Default.Target.IndexOf(option) >= 0;
		}

		internal static int IndexOf(char option) {
			return IndexOf(Settings.Default.Target, option);
		}

		/// <summary>
		/// The digit written after the option letter, e.g. "kc1_2" gives 1 for 'c' and 2 for '_'; 0
		/// where there is none.
		/// </summary>
		private static int IndexOf(string target, char option) {
			int i = target.IndexOf(option) + 1;
			return i > 0 && i < target.Length && char.IsDigit(target[i]) ? target[i] - '0' : 0;
		}

		/// <summary>
		/// The drive part of a target: the custom letters with '!', else the drives of the chosen
		/// types (D fixed, M removable, R RAM disk) less the omitted letters. With '_' each physical
		/// disk gives one character instead, by the caption index after it: 0 its first drive
		/// letter, 1 a number counted from 1, 2 its physical disk number.
		/// </summary>
		internal static string Get(string target, string omit, string custom) {
			StringBuilder sb = new StringBuilder();
			if(target.IndexOf('!') >= 0) {
				sb.Append(custom);
			} else {
				uint[] types = { 3, 2, 6 };
				omit = omit.ToUpper();
				for(char c = 'C'; c <= 'Z'; c++) {
					int t = Array.IndexOf(types, GetDriveType(c + ":\\"));
					if(t >= 0 && target.IndexOf("DMR"[t]) >= 0 && omit.IndexOf(c) < 0) {
						sb.Append(c);
					}
				}
			}
			if(target.IndexOf('_') < 0) {
				return sb.ToString();
			}
			int caption = IndexOf(target, '_');
			Dictionary<char, int> disks = new Dictionary<char, int>();
			string letters = sb.ToString();
			sb.Length = 0;
			foreach(char c in letters) {
				int number = Number(@"\\.\" + c + ":");
				if(number < 0 || disks.ContainsValue(number)) {
					continue;
				}
				char d = caption == 1 ? (char)('1' + disks.Count) : caption == 2 ? (char)('0' + number) : c;
				disks[d] = number;
				sb.Append(d);
			}
			Watcher.disks = disks;
			return sb.ToString();
		}

		/// <summary>
		/// The tray's whole target for the saved settings: the drive part, then the LAN and key-lock
		/// characters that are on.
		/// </summary>
		internal static string Get() {
			Settings s = Settings.Default;
			StringBuilder sb = new StringBuilder(Get(s.Target, s.TargetOmit, s.TargetCustom));
			foreach(char c in "lwvk") {
				if(Contains(c)) {
					sb.Append(c);
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// One watcher a character; a character with nothing behind it is left out.
		/// </summary>
		internal static Watcher[] Get(string target) {
			List<Watcher> list = new List<Watcher>();
			Dictionary<char, int> disks = Watcher.disks;
			foreach(char c in target) {
				int number;
				if(c == 'l' || c == 'w' || c == 'v') {
					list.Add(new Network(c));
				} else if(c == 'k') {
					list.Add(new KeyLock());
				} else if(Contains('_')) {
					if(disks.TryGetValue(c, out number)) {
						list.Add(new Disk(c, number));
					}
				} else if(GetDriveType(c + ":\\") > 1) {
					list.Add(new Volume(c, @"\\.\" + c + ":"));
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// Reads the drive list again; true when it changed since the last call.
		/// </summary>
		internal static bool Refresh() {
			uint drives = GetLogicalDrives();
			bool changed = drives != Watcher.drives;
			Watcher.drives = drives;
			return changed;
		}

		/// <summary>
		/// The physical disk number of a volume, -1 where there is none.
		/// </summary>
		private static int Number(string path) {
			IntPtr h = Open(path);
			if(h == INVALID_HANDLE_VALUE) {
				return -1;
			}
			byte[] b = new byte[12];
			int size;
			bool ok = DeviceIoControl(h, IOCTL_STORAGE_GET_DEVICE_NUMBER, IntPtr.Zero, 0, b, b.Length, out size, IntPtr.Zero);
			CloseHandle(h);
			// STORAGE_DEVICE_NUMBER: DeviceType, DeviceNumber, PartitionNumber.
			return ok ? BitConverter.ToInt32(b, 4) : -1;
		}

		private static IntPtr Open(string path) {
			// No access rights are asked for: the counters need none. Share read and write,
			// open existing.
			return CreateFile(path, 0, 3, IntPtr.Zero, 3, 0, IntPtr.Zero);
		}

		/// <summary>
		/// The pattern that IconDesign.DrawItem draws: 1 + read state + 3 × write state, a state
		/// being 2 when the activity was seen at this tick, 1 while it is no older than TDelay ms.
		/// </summary>
		internal virtual int Check(int tick) {
			return 1 + State(q, tick) + 3 * State(r, tick);
		}

		private int State(int last, int tick) {
			// The unsigned difference keeps a tick count that wrapped from looking recent.
			return last == tick ? 2 : (uint)(tick - last) <= TDelay ? 1 : 0;
		}

		/// <summary>
		/// Called after the drive list changed without a rebuild of the tray.
		/// </summary>
		internal virtual void Check() {
		}

		internal virtual string Name {
			get {
				return drive + ":";
			}
		}

		internal virtual string Text {
			get {
				return Name + "\t" + rdCount.ToString("#,0") + " / " + wrCount.ToString("#,0");
			}
		}

		public virtual void Dispose() {
		}

		/// <summary>
		/// One drive, watched through its device's read and write counters.
		/// </summary>
		internal class Volume: Watcher {
			private readonly string path;
			private IntPtr handle = INVALID_HANDLE_VALUE;
			private readonly byte[] performance = new byte[88];
			private long read;
			private long written;

			internal Volume(char drive, string path): base(drive) {
				this.path = path;
				Check();
			}

			/// <summary>
			/// Opens the device again; the counters read now are the new baseline.
			/// </summary>
			internal override void Check() {
				Dispose();
				handle = Open(path);
				Read();
			}

			private bool Read() {
				int size;
				if(handle == INVALID_HANDLE_VALUE
				|| !DeviceIoControl(handle, IOCTL_DISK_PERFORMANCE, IntPtr.Zero, 0, performance, performance.Length, out size, IntPtr.Zero)) {
					return false;
				}
				// DISK_PERFORMANCE begins with BytesRead and BytesWritten.
				read = BitConverter.ToInt64(performance, 0);
				written = BitConverter.ToInt64(performance, 8);
				return true;
			}

			internal override int Check(int tick) {
				long lastRead = read, lastWritten = written;
				if(Read()) {
					if(read > lastRead) {
						rdCount += read - lastRead;
						q = tick;
					}
					if(written > lastWritten) {
						wrCount += written - lastWritten;
						r = tick;
					}
				}
				return base.Check(tick);
			}

			public override void Dispose() {
				if(handle != INVALID_HANDLE_VALUE) {
					CloseHandle(handle);
					handle = INVALID_HANDLE_VALUE;
				}
			}
		}

		/// <summary>
		/// One physical disk, shown for all its drives.
		/// </summary>
		internal class Disk: Volume {
			private readonly int number;

			internal Disk(char drive, int number): base(drive, @"\\.\PhysicalDrive" + number) {
				this.number = number;
			}

			internal override string Name {
				get {
					return "Disk" + number;
				}
			}
		}
	}
}
