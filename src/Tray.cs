/*
 * Shows disk and network activity as notification-area icons, with two watchers per icon. The
 * constructor splits the target string into pairs from its end and shows placeholder icons first.
 * It then builds one icon grid per tray and starts a timer that calls Check every TTick
 * milliseconds. Check never overlaps itself; it counts refresh periods and sets each tray's icon
 * from the states its watchers return. Network is a Watcher that sums byte counters over the
 * interfaces matching its letter.
 */
using DLW.Properties;
using System;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace DLW {
	internal class Tray: IDisposable {
		[DllImport("user32", EntryPoint = "DestroyIcon")]
		internal static extern bool DestroyIcon(IntPtr hIcon);
		private readonly Watcher[] watcher;
		/// <summary>
		/// Indexed [tray][left state][right state], each state being what a watcher's Check(int)
		/// returns; the left state is 0 when a tray has only one watcher.
		/// </summary>
		private readonly Icon[][][] icon;

		private readonly NotifyIcon[] tray;
		internal readonly NativeWindow[] NativeWindow;

		private readonly System.Threading.Timer Timer;
		/// <summary>
		/// The TRefresh setting is in seconds, so the default 10 gives 10000 ms.
		/// </summary>
		private readonly int TRefresh = Settings.Default.TRefresh * 1000;
		private int prevRefreshTick = Environment.TickCount;
		/// <summary>
		/// 0 when idle, 1 while Check runs, int.MaxValue once Dispose claims it, and 2 when a Check
		/// that was running at that moment has finished.
		/// </summary>
		private int interlock;
		private int refreshCount;
		private readonly DateTime start = DateTime.Now;

		internal Tray(string message) {
			string target = Watcher.Get();
			// Pairs are taken from the end: for "abc" n is 2, tray 0 shows "bc" and tray 1 shows
			// '\0' and "a".
			int n = (target.Length + 1) / 2;

			tray = new NotifyIcon[n];
			NativeWindow = new NativeWindow[n];

			IconDesign id = new IconDesign();
			Icon[][][] dummy = new Icon[n][][];

			FieldInfo f = typeof(NotifyIcon).GetField("window", BindingFlags.Instance | BindingFlags.NonPublic);
			for(int i = 0; i < n; i++) {
				NotifyIcon t = new NotifyIcon();
				tray[i] = t;

				int j = target.Length - i * 2 - 2;
				dummy[i] = id.Get(true,
					j < 0 ? '\0' : target[j],
					false,
					target[j + 1],
					false
				);
				// Placeholder icons make each tray visible before the watchers exist; they are
				// disposed at the end of the constructor, after Check has set the real icons.
				Refresh(t, dummy[i][0][0]);
				NativeWindow[i] = f.GetValue(t) as NativeWindow;
			}

			if(message != null) {
				tray[0].ShowBalloonTip(10000, Program.FileDescription, message, ToolTipIcon.Info);
			}

			watcher = Watcher.Get(target);
			EventHandler showMenu = new EventHandler(Program.Show);
			MouseEventHandler showPopup = new MouseEventHandler(ShowPopup);
			icon = new Icon[n][][];
			for(int i = 0; i < n; i++) {
				NotifyIcon t = tray[i];

				int j = watcher.Length - i * 2 - 2;
				// With fewer watchers than target characters, trays past the last pair are hidden
				// and get no icon grid.
				if(j < -1) {
					Refresh(t, null);
					continue;
				}

				Watcher l = j < 0 ? null : watcher[j];
				Watcher r = watcher[j + 1];
				t.Text = Program.ProductName + " [ "
					+ (l == null ? "" : l.Name + " / ")
					+ r.Name + " ]";
				icon[i] = id.Get(false,
					l == null ? '\0' : l.drive,
					l is Watcher.Disk,
					r.drive,
					r is Watcher.Disk
				);

				t.ContextMenuStrip = Program.cms;
				t.MouseDown += showPopup;
				t.BalloonTipClicked += showMenu;

				// A KeyLock in the pair, the left one first, is given this tray.
				l = l is KeyLock ? l : r is KeyLock ? r : null;
				if(l != null) {
					(l as KeyLock).NotifyIcon(t);
				}
			}
			Check(target);

			Timer = new System.Threading.Timer(Check, target, 0, Settings.Default.TTick);
			Dispose(dummy);
		}

		internal void ShowPopup(object sender, MouseEventArgs e) {
			if(e.Button == MouseButtons.Left) {
				// Minutes from whole refresh periods: 30 periods of 10000 ms give 300000 / 60000 =
				// 5. The long cast keeps the product from overflowing int.
				long min = refreshCount * (long)TRefresh / 60000;
				StringBuilder sb = new StringBuilder();
				sb.Append(Program.FileDescription).AppendLine();
				sb.Append(Program.isJP ? "（計測開始：" : "(Monitor start: ").Append(start.ToShortDateString())
					.Append(" ").Append(start.ToLongTimeString())
					.Append(" ")
					.Append(Program.isJP ? "\u3000監視時間計：" : "  Total: ")
					.Append((min / 60).ToString("#0")).Append(Program.isJP ? "時間" : "h ")
					.Append((min % 60).ToString("#0")).Append(Program.isJP ? "分）" : "min)")
					.AppendLine();
				sb.AppendLine();
				sb.Append("------\t").Append(
					Program.isJP ? "読込(受信)/書込(送信)バイト数累計" : "Read(Received)/Written(Sent) Bytes"
				).Append("----------");
				foreach(Watcher w in watcher) {
					if(w.drive == 'k') {
						continue;
					}
					sb.Append(Environment.NewLine);
					sb.Append(w.Text);
				}

				// When the menu has not been created, the first tray's private ShowContextMenu is
				// invoked so the menu exists before it becomes the popup's parent; failures are
				// ignored.
				if(!Program.cms.Created) {
					try {
						MethodInfo m = typeof(NotifyIcon).GetMethod("ShowContextMenu", BindingFlags.Instance | BindingFlags.NonPublic);
						m.Invoke(tray[0], null);
					} catch(Exception) {
					}
				}
				Point p = Cursor.Position;
				const int SM_CXSMICON = 49;
				int PopupW = 12 * IconDesign.GetSystemMetrics(SM_CXSMICON); //ポップアップの横幅を概算
				// With 16-pixel small icons the width is 192, and the popup is moved left to end
				// at the primary screen's right edge.
				if(p.X + PopupW > Screen.PrimaryScreen.Bounds.Width) {
					p.X = Screen.PrimaryScreen.Bounds.Width - PopupW;
				}
				Help.ShowPopup(Program.cms, sb.ToString(), p);
			}
		}

		private void Check(object drive) {
			// A call that finds interlock other than 0 returns at once, so slow runs are skipped
			// by later ticks and nothing runs after Dispose.
			if(Interlocked.CompareExchange(ref interlock, 1, 0) != 0) {
				return;
			}
			try {
				int tickCount = Environment.TickCount;
				// Each period adds one to refreshCount, and prevRefreshTick advances by TRefresh.
				// Only if it still lags by over a period is it reset and the interface list
				// reread. With TRefresh 10000 and prev 0, tick 25000 moves prev to 10000, which is
				// still 15000 behind, so prev becomes 25000.
				if(tickCount - prevRefreshTick > TRefresh) {
					refreshCount++;
					prevRefreshTick += TRefresh;
					if(tickCount - prevRefreshTick > TRefresh) {
						prevRefreshTick = tickCount;
						Network.Refresh(null, null);
					}

					if(Watcher.Refresh()) {
						// When the target string now differs from Watcher.Get(), the whole program
						// is refreshed; the finally block still releases interlock.
						if(Settings.Default.TAutoRefresh && (drive as string != Watcher.Get())) {
							Program.Refresh(null);
							return;
						}
						foreach(Watcher w in watcher) {
							if(w == null) {
								return;
							}
							w.Check();
						}
					}
				}

				for(int i = 0, n = watcher.Length; i < n; i += 2) {
					NotifyIcon t = tray[i / 2];
					int j = n - i - 2;
					// Pair i/2 uses watchers n-i-2 and n-i-1; a missing left watcher selects state
					// 0.
					t.Icon = icon[i / 2][j < 0 ? 0 : watcher[j].Check(tickCount)][watcher[j + 1].Check(tickCount)];
				}
			} finally {
				// If Dispose replaced the 1 with int.MaxValue, the value 2 tells its wait loop
				// that this run has finished.
				if(Interlocked.CompareExchange(ref interlock, 0, 1) != 1) {
					Interlocked.Exchange(ref interlock, 2);
				}
			}
		}

		private void Refresh(NotifyIcon tray, Icon icon) {
			tray.Visible = false;
			int i = Array.IndexOf(this.tray, tray) + 1;
			tray.Text = Program.ProductName + " #" + i.ToString(); //フォーカスで隠れた時にアイコンの識別情報を暫定的に表示
			tray.Icon = icon;
			if(icon != null) {
				bool stop = false;
				// While making the tray visible takes 4000 ms or more, the tray is hidden and
				// shown again; a quicker change leaves the loop.
				do {
					int tickCount = Environment.TickCount;
					tray.Visible = true;
					if(Environment.TickCount - tickCount < 4000) {
						break;
					}
					tray.Visible = false;
				} while(!stop);
			}
		}

		public void Dispose() {
			if(Timer != null) {
				Timer.Dispose();
			}
			// If a Check was running (1), Dispose waits up to about one second, 500 sleeps of 2
			// ms, for it to set 2. Watchers, trays and icons are released only after that.
			int ic = Interlocked.Exchange(ref interlock, int.MaxValue);
			if(ic == 1) {
				for(int i = 0; i < 500; i++) {
					Thread.Sleep(2);
					if(Interlocked.Exchange(ref interlock, int.MaxValue) == 2) {
						break; //中途終了
					}
				}
			} else if(ic != 0) {
				return; //2回目以降の呼出しを防止
			}
			Dispose(watcher);
			Dispose(tray);
			Dispose(icon);
		}
		private void Dispose<T>(T[][][] array) where T : class, IDisposable {
			if(array == null) {
				return;
			}
			for(int i = 0; i < array.Length; i++) {
				Dispose(array[i]);
			}
		}
		private void Dispose<T>(T[][] array) where T : class, IDisposable {
			if(array == null) {
				return;
			}
			for(int i = 0; i < array.Length; i++) {
				Dispose(array[i]);
			}
		}
		/// <summary>
		/// Each NotifyIcon is hidden first, and each Icon's handle is destroyed before Dispose;
		/// null entries are skipped and Dispose errors ignored.
		/// </summary>
		private void Dispose<T>(T[] array) where T : class, IDisposable {
			if(array == null) {
				return;
			}
			for(int i = 0; i < array.Length; i++) {
				if(array[i] is NotifyIcon) {
					Refresh(array[i] as NotifyIcon, null);
				}
				if((array[i] is Icon) && (array[i] as Icon).Handle != IntPtr.Zero) {
					DestroyIcon((array[i] as Icon).Handle);
				}
				if(array[i] != null) {
					try {
						array[i].Dispose();
					} catch(Exception) {
					}
				}
			}
		}
	}

	internal class Network: Watcher {
		/// <summary>
		/// Replaced as a whole by Refresh; each watcher compares this reference with its own to
		/// know when to rebuild its list.
		/// </summary>
		static volatile NetworkInterface[] allNi;
		private volatile NetworkInterface[] wholeList;
		private NetworkInterface[] watchList;
		/// <summary>
		/// Last sample per watched interface, in watchList order; null while the interface is down
		/// or not yet sampled.
		/// </summary>
		private Sample[] niStat;
		private bool IgnoreBroadcastRx;
		/// <summary>
		/// The counters of one sample. Mono's IPv4InterfaceStatistics reads them only when asked,
		/// so they are copied when the sample is taken.
		/// </summary>
		private class Sample {
			internal readonly long UnicastPacketsReceived, BytesReceived, BytesSent;
			internal Sample(IPv4InterfaceStatistics s) {
				UnicastPacketsReceived = s.UnicastPacketsReceived;
				BytesReceived = s.BytesReceived;
				BytesSent = s.BytesSent;
			}
		}
		static Network() {
			Refresh(null, null);
			NetworkChange.NetworkAvailabilityChanged += Refresh;
			NetworkChange.NetworkAddressChanged += Refresh;
		}
		internal static void Refresh(object sender, EventArgs e) {
			allNi = NetworkInterface.GetAllNetworkInterfaces();
		}

		/// <summary>
		/// 'w' maps to wireless and 'l' to the Ethernet types; every other letter, 'v' included,
		/// maps to no type.
		/// </summary>
		private static NetworkInterfaceType[] Get(char drive) {
			if(drive == 'w') {
				return new NetworkInterfaceType[] {
					NetworkInterfaceType.Wireless80211
				};
			} else if(drive == 'l') {
				return new NetworkInterfaceType[] {
					NetworkInterfaceType.Ethernet,
					NetworkInterfaceType.Ethernet3Megabit,
					NetworkInterfaceType.FastEthernetFx,
					NetworkInterfaceType.FastEthernetT,
					NetworkInterfaceType.GigabitEthernet,
				};
			}
			return new NetworkInterfaceType[0];
		}
		internal static bool Check(char drive) {
			NetworkInterfaceType[] ift = Get(drive);
			foreach(NetworkInterface ni in allNi) {
				if(Array.IndexOf(ift, ni.NetworkInterfaceType) >= 0) {
					return true;
				}
			}
			return false;
		}

		internal Network(char drive): base(drive) {
			IgnoreBroadcastRx = Settings.Default.IgnoreBroadcastRx;
		}
		internal override string Name {
			get {
				if(drive == 'l') {
					return "LAN";
				}
				if(drive == 'w') {
					if(!Program.isJP) {
						return "WLAN";
					}
					return "無線";
				}
				if(drive == 'v') {
					return Settings.Default.SpecifiedLanName;
				}
				return base.Name;
			}
		}

		internal override string Text {
			get {
				foreach(Sample v in niStat) {
					if(v != null) {
						return base.Text;
					}
				}
				return base.Text + (Program.isJP ? " (現在接続なし)" : " (Not Connected)");
			}
		}
		internal override int Check(int tick) {
			if(!object.ReferenceEquals(allNi, wholeList)) {
				wholeList = allNi;
				System.Collections.Generic.List<NetworkInterface> watchList = new System.Collections.Generic.List<NetworkInterface>();
				NetworkInterfaceType[] ift = Get(drive);
				// When a 'v' watcher has a name set, interfaces whose name or description contains
				// it go only to the 'v' watcher, if they support IPv4, and are kept out of other
				// lists.
				string lanName = Watcher.Contains('v') ? Settings.Default.SpecifiedLanName : null;
				foreach(NetworkInterface ni in wholeList) {
					if(!string.IsNullOrEmpty(lanName)) {
						if(ni.Description.Contains(lanName) || ni.Name.Contains(lanName)) {
							if(drive == 'v') {
								if(ni.Supports(NetworkInterfaceComponent.IPv4)) {
									watchList.Add(ni);
								}
							}
							continue;
						}
					}
					if(Array.IndexOf(ift, ni.NetworkInterfaceType) < 0) {
						continue;
					}
					watchList.Add(ni);
				}
				this.watchList = watchList.ToArray();
				// New samples start as null, so the first reading of each interface only sets a
				// baseline.
				niStat = new Sample[this.watchList.Length];
			}

			bool run = false;
			for(int i = 0; i < watchList.Length; i++) {
				NetworkInterface ni = watchList[i];
				if(ni.OperationalStatus == OperationalStatus.Up) {
					Sample x = new Sample(ni.GetIPv4Statistics());
					Sample o = niStat[i];
					niStat[i] = x;
					if(o != null) {
						// Received bytes count when unicast packets rose, or, with
						// IgnoreBroadcastRx off, when received bytes rose at all.
						if((x.UnicastPacketsReceived - o.UnicastPacketsReceived > 0)
						|| (!IgnoreBroadcastRx && (x.BytesReceived - o.BytesReceived > 0))) {
							rdCount += x.BytesReceived - o.BytesReceived;
							q = tick;
						}
						long tx = x.BytesSent - o.BytesSent;
						if(tx > 0) {
							wrCount += tx;
							r = tick;
						}
					}
					run = true;
				} else {
					niStat[i] = null;
				}
			}
			// 0 when no watched interface is up; Tray uses this value as an icon index.
			return run ? base.Check(tick) : 0;
		}
	}
}
