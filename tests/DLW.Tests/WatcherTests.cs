/*
 * Tests Watcher on the live machine: drive lists from Get, lamps driven by device and network
 * counters, the tray rebuild when a disk is attached, and Check's pattern arithmetic. Shell
 * commands run through Sh and are undone in finally blocks.
 */
using DLW.Properties;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;
using static DLW.Tests.ProgramFixture;

namespace DLW.Tests {
	[Collection("Program")]
	public class WatcherTests {
		[Fact]
		public void DriveLightsTheWriteLampAfterASyncedWrite() {
			Watcher[] drives = Watcher.Get(Watcher.Get("D", "", ""));
			string[] before = drives.Select(w => w.Text).ToArray();
			// Beside the tests, on a disk: a temporary folder may be in memory.
			string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "write.tmp");
			using(FileStream f = new FileStream(path, FileMode.Create)) {
				f.Write(new byte[1 << 20], 0, 1 << 20);
			}
			// Flushing makes the write reach the device, so its write counter grows past the
			// baseline the watcher took when it was made.
			Sh("sync");
			File.Delete(path);
			int tick = Environment.TickCount;
			// A write seen at this tick puts write state 2 into the pattern: 1 + 0 + 3 × 2 = 7,
			// and (7 − 1) / 3 = 2. Any read state gives the same quotient, since 8 and 9 also
			// divide to 2.
			int i = Array.FindIndex(drives, w => (w.Check(tick) - 1) / 3 == 2);
			Assert.True(i >= 0);
			Assert.True(drives[i].wrCount > 0);
			Assert.NotEqual(before[i], drives[i].Text);
			foreach(Watcher w in drives) {
				w.Dispose();
			}
		}

		[Fact]
		public void GetChoosesDrivesByTypeOmittedLettersCustomAndDisk() {
			string letters = Watcher.Get("DMR", "", "");
			Assert.Equal('C', letters[0]);
			Assert.Equal(letters.Substring(1), Watcher.Get("DMR", "c", ""));
			Assert.Equal("", Watcher.Get("lwk", "", ""));
			// With '!' the custom letters are used as given and omit is ignored, so C stays.
			Assert.Equal("QC", Watcher.Get("!D", "C", "QC"));
			string first = Watcher.Get("DMR_0", "", "");
			string numbers = Watcher.Get("DMR_1", "", "");
			string disks = Watcher.Get("DMR_2", "", "");
			Assert.Equal('C', first[0]);
			Assert.Equal("123456789".Substring(0, first.Length), numbers);
			Assert.Equal(first.Length, disks.Length);
			Assert.True(disks.All(char.IsDigit));
		}

		[Fact]
		public void AttachedDiskRebuildsTheTrayWithItsUnderlinedLamp() {
			Settings.Default.Target = "D_1";
			// With TRefresh at 1, the new tray's check can see the attached disk within the 5 s
			// wait; 10 is put back in finally.
			Settings.Default.TRefresh = 1;
			Run(() => Program.Refresh(null));
			Tray tray = Current;
			Assert.All(Watchers(tray), w => Assert.IsType<Watcher.Disk>(w));
			string image = Path.GetTempFileName();
			File.WriteAllBytes(image, new byte[1 << 20]);
			string loop = Sh("losetup -f --show " + image);
			try {
				Assert.True(Wait(() => Current != tray, 5000));
				Assert.Equal(Watchers(tray).Length + 1, Watchers(Current).Length);
			} finally {
				Sh("losetup -d " + loop);
				File.Delete(image);
				Settings.Default.TRefresh = 10;
			}
			// Removing the loop device changed the drive list since it was last read, so the first
			// call reports a change and the next finds nothing new.
			Assert.True(Watcher.Refresh());
			Assert.False(Watcher.Refresh());
		}

		[Fact]
		public void SpecifiedLanLightsItsLampsOnDatagrams() {
			Sh("ip netns add dlwtest && ip link add dlwtest0 type veth peer name dlwtest1 netns dlwtest"
				+ " && ip addr add 192.168.251.1/24 dev dlwtest0"
				+ " && ip -n dlwtest addr add 192.168.251.2/24 dev dlwtest1 && ip -n dlwtest link set dlwtest1 up");
			try {
				Settings.Default.Target = "v";
				Settings.Default.SpecifiedLanName = "dlwtest0";
				Network.Refresh(null, null);
				Watcher lan = Watcher.Get("v")[0];
				// While the interface is still down, the watcher shows no lamp at all: pattern 0,
				// below the base class's minimum of 1.
				Assert.Equal(0, lan.Check(Environment.TickCount));
				Assert.EndsWith("(Not Connected)", lan.Text);
				Sh("ip link set dlwtest0 up");
				lan.Check(Environment.TickCount);
				// A new interface snapshot after a network change takes a fresh baseline, so
				// datagrams are sent until one is seen.
				Assert.True(Lights(lan, () => Sh("ip netns exec dlwtest bash -c 'echo received > /dev/udp/192.168.251.1/9'"), p => (p - 1) % 3 == 2));
				using(UdpClient udp = new UdpClient()) {
					Assert.True(Lights(lan, () => udp.Send(new byte[100], 100, new IPEndPoint(IPAddress.Parse("192.168.251.2"), 9)), p => (p - 1) / 3 == 2));
				}
			} finally {
				Sh("ip netns del dlwtest");
			}
		}

		private static bool Lights(Watcher lan, Action send, Func<int, bool> lamp) {
			for(int i = 0; i < 20; i++) {
				send();
				Thread.Sleep(100);
				if(lamp(lan.Check(Environment.TickCount))) {
					return true;
				}
			}
			return false;
		}

		[Fact]
		public void PatternTableCountsNowRecentAndNone() {
			// TDelay is set before the watcher is made, because each Watcher copies it in its
			// constructor.
			Settings.Default.TDelay = 400;
			Watcher w = new Watcher('C');
			int tick = Environment.TickCount;
			w.q = tick - 1000;
			w.r = tick - 1000;
			Assert.Equal(1, w.Check(tick));
			w.q = tick - 400;
			// A read 400 ms old is still within TDelay, giving 1 + 1 + 0 = 2. The last case, at
			// 401 ms, falls outside it and gives 1 + 0 + 3 × 2 = 7.
			Assert.Equal(2, w.Check(tick));
			w.q = tick;
			Assert.Equal(3, w.Check(tick));
			w.r = tick - 10;
			Assert.Equal(6, w.Check(tick));
			w.r = tick;
			Assert.Equal(9, w.Check(tick));
			w.q = tick - 401;
			Assert.Equal(7, w.Check(tick));
		}

		[Fact]
		public void IndexOfReadsTheDigitAfterTheOption() {
			Settings.Default.Target = "kc1s_2n";
			Assert.Equal(1, Watcher.IndexOf('c'));
			Assert.Equal(2, Watcher.IndexOf('_'));
			// 's' is followed by '_' and 'n' is the last character, so neither has a digit; 'R' is
			// absent. All three give 0.
			Assert.Equal(0, Watcher.IndexOf('s'));
			Assert.Equal(0, Watcher.IndexOf('n'));
			Assert.Equal(0, Watcher.IndexOf('R'));
		}
	}
}
