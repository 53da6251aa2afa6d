/*
 * Runs the settings dialog and keeps a live preview of the tray icon. OnShown fills the combo
 * boxes, attaches the handlers and calls loadSettings, which turns the stored Target string into
 * control states; Save and createTargetText turn them back into that string. Only after loading
 * does OnShown create Timer, whose Tick runs DrawItem: two Monitor objects fake disk and LAN
 * activity, and the resulting icon is painted into the design group box. The Timer field stays
 * null until then, and the handlers use that to skip moving focus while controls are filled in
 * code.
 */
using System;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Security;
using DLW.Properties;

namespace DLW
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// File name used to look up, create and delete the launch shortcut in each target folder.
		/// </summary>
		private const string SHORTCUT_NAME = "DLW";
		//
		private Bitmap icon = IconDesign.Bitmap();
		/// <summary>
		/// Left half of the preview (drive slot). The last two arguments are chances out of 1000
		/// per tick that an idle read or write burst starts.
		/// </summary>
		private Monitor drive = new Monitor('D', 120, 80);
		/// <summary>
		/// Right half of the preview (LAN slot). It has its own odds, so the two halves flicker
		/// independently.
		/// </summary>
		private Monitor driveR = new Monitor('l', 90, 110);
		private System.Windows.Forms.Timer Timer;
		private IconDesign IconDesign;
		//
		public MainForm()
		{
			InitializeComponent();
			try
			{
				// If the program icon can't be loaded, the exception is swallowed and the form
				// keeps its default icon.
				Icon = Program.Icon;
			}
			catch (Exception)
			{
			}
			this.Text = Program.FileDescription;
		}
		protected override void OnClosed(EventArgs e)
		{
			Timer.Dispose();
			Bitmap bmp = icon;
			// icon is cleared before its bitmap is disposed, so a later DrawItem call hits its
			// null guard and returns instead of drawing with a disposed bitmap.
			icon = null;
			bmp.Dispose();
			drive.Dispose();
			driveR.Dispose();
			base.OnClosed(e);
		}
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			//
			getShortcutStateIntoCheckbox(chkShortcutDesktop);
			getShortcutStateIntoCheckbox(chkShortcutStartup);
			getShortcutStateIntoCheckbox(chkShortcutQuickLaunch);
			//
			string[] lock_t = { "(制御なし)", "ON固定", "OFF固定" };
			// The same three labels go into all three lock combos, so a combo's SelectedIndex is
			// the lock mode stored after its letter in Target.
			CapsLock.Items.AddRange(lock_t);
			ScrollLock.Items.AddRange(lock_t);
			NumLock.Items.AddRange(lock_t);
			//
			string[] DriveVol_t =
			{
				"先頭ドライブ名表示", "１開始連番表示", "物理ディスク番号表示"
			};
			selAggregateCaption.Items.AddRange(DriveVol_t);
			//
			WDisk.CheckedChanged += new EventHandler(CheckedChanged);
			WRemovable.CheckedChanged += new EventHandler(CheckedChanged);
			WRamDisk.CheckedChanged += new EventHandler(CheckedChanged);
			txtCustom.TextChanged += new EventHandler(CheckedChanged);
			txtOmitDrive.TextChanged += new EventHandler(CheckedChanged);
			optCustom.CheckedChanged += new EventHandler(CheckedChanged);
			// The LAN name box is usable only while its checkbox is on. Focus moves to it only
			// after Timer exists, so setting the checkbox during loading does not steal focus.
			WSpecifiedLAN.CheckedChanged += delegate
			{
				SpecifiedLanName.Enabled = WSpecifiedLAN.Checked;
				if (Timer != null && SpecifiedLanName.Enabled)
					SpecifiedLanName.Focus();
			};
			SpecifiedLanName.Items.AddRange(new string[] { "VMnet", "Virtual", "Hyper-V", "VPN", "PPP" });
			WKeylock.CheckedChanged += new EventHandler(CheckedChanged2);
			XCapsLock.CheckedChanged += new EventHandler(CheckedChanged2);
			XScrLk.CheckedChanged += new EventHandler(CheckedChanged2);
			XNumLk.CheckedChanged += new EventHandler(CheckedChanged2);
			WAggregateDisk.CheckedChanged += delegate
			{
				selAggregateCaption.Enabled = WAggregateDisk.Checked;
				if (Timer != null && selAggregateCaption.Enabled)
					selAggregateCaption.Focus();
			};
			// Applies a new refresh interval to the running preview at once.
			TTick.ValueChanged += delegate
			{
				if (Timer != null)
					Timer.Interval = (int)TTick.Value;
			};

			selColor.DrawMode = DrawMode.OwnerDrawFixed;
			selColor.DrawItem += delegate(object sender, DrawItemEventArgs e2)
			{
				e2.DrawBackground();
				if ((e2.State & DrawItemState.Focus) == DrawItemState.Focus)
					e2.DrawFocusRectangle();
				//
				if (e2.Index > -1)
				{
					// Draws a square colour swatch as tall as the row, with a white border; the
					// item text is drawn to its right, offset by the row height.
					using (Brush sb = new SolidBrush(IconDesign.Colors[e2.Index]))
					using (Pen wp = new Pen(Color.White))
					{
						e2.Graphics.FillRectangle(sb, e2.Bounds.Left, e2.Bounds.Top, e2.Bounds.Height - 1, e2.Bounds.Height - 1);
						e2.Graphics.DrawRectangle(wp, e2.Bounds.Left, e2.Bounds.Top, e2.Bounds.Height - 1, e2.Bounds.Height - 1);
					}
					string s = ((ComboBox)sender).Items[e2.Index].ToString();
					using (Brush sb = new SolidBrush(e2.ForeColor))
					{
						e2.Graphics.DrawString(s, e2.Font, sb, e2.Bounds.Left + e2.Bounds.Height, e2.Bounds.Top);
					}
				}
			};
			btnColor.Click += new EventHandler(ColorDialog);

			selFont.DrawMode = DrawMode.OwnerDrawFixed;
			selFont.DrawItem += delegate(object sender, DrawItemEventArgs e2)
			{
				e2.DrawBackground();
				if ((e2.State & DrawItemState.Focus) == DrawItemState.Focus)
					e2.DrawFocusRectangle();
				//
				if (e2.Index > -1)
				{
					string s = ((ComboBox)sender).Items[e2.Index].ToString();
					using (Brush sb = new SolidBrush(e2.ForeColor))
					{
						// Each entry is drawn in the font it represents, taken from
						// IconDesign.Fonts at the same index.
						e2.Graphics.DrawString(s, this.IconDesign.Fonts[e2.Index], sb, e2.Bounds);
					}
				}
			};
			btnFont.Click += new EventHandler(FontDialog);

			chkShortcutDesktop.Click += new EventHandler(chkShortcut_Click);
			chkShortcutStartup.Click += new EventHandler(chkShortcut_Click);
			chkShortcutQuickLaunch.Click += new EventHandler(chkShortcut_Click);
			btnOk.Click += delegate
			{
				Save();
				//
				Program.Refresh("表示設定を更新しました。");
				Close();
			};
			btnCancel.Click += delegate
			{
				Close();
			};
			btnApply.Click += delegate
			{
				Save();
				//
				Program.Refresh("表示設定を更新しました。");
			};
			btnReset.Click += delegate
			{
				// Restores default settings, stamps the current version and saves. loadSettings
				// then rebuilds IconDesign and every control from those defaults.
				Settings.Default.Reset();
				Settings.Default.Version = Application.ProductVersion;
				Settings.Default.Save();
				//
				Program.Refresh("表示設定をリセットしました。");
				loadSettings();
			};
			//
			loadSettings();
			//
			Timer = new System.Windows.Forms.Timer();
			Timer.Tick += new EventHandler(DrawItem);
			Timer.Interval = (int)TTick.Value;
			Timer.Start();
		}
		//
		private void loadSettings()
		{
			// Target is read one character at a time: '!' means drive names are given by hand, and
			// each other letter turns one checkbox on.
			optAuto.Checked = !Watcher.Contains('!');
			WDisk.Checked = Watcher.Contains('D');
			WRemovable.Checked = Watcher.Contains('M');
			WRamDisk.Checked = Watcher.Contains('R');
			txtOmitDrive.Text = Settings.Default.TargetOmit;
			txtCustom.Text = Settings.Default.TargetCustom;
			optCustom.Checked = Watcher.Contains('!');
			// Passing optCustom as sender updates which controls are enabled without recomputing
			// txtCustom from the auto options.
			CheckedChanged(optCustom, null);
			// Refreshes Network first, so the Check calls below decide whether the Ethernet and
			// wireless options can be used.
			Network.Refresh(null, null);
			WEthernet.Checked = Watcher.Contains('l');
			WEthernet.Enabled = Network.Check('l');
			WWireless.Checked = Watcher.Contains('w');
			WWireless.Enabled = Network.Check('w');
			IgnoreBroadcastRx.Checked = Settings.Default.IgnoreBroadcastRx;
			WSpecifiedLAN.Checked = Watcher.Contains('v');
			SpecifiedLanName.Text = Settings.Default.SpecifiedLanName;
			//
			WKeylock.Checked = Watcher.Contains('k');
			XCapsLock.Checked = Watcher.Contains('c');
			XScrLk.Checked = Watcher.Contains('s');
			XNumLk.Checked = Watcher.Contains('n');
			// The lock combos are set from Watcher.IndexOf with the same letter whose presence
			// sets the matching checkbox.
			CapsLock.SelectedIndex = Watcher.IndexOf('c');
			ScrollLock.SelectedIndex = Watcher.IndexOf('s');
			NumLock.SelectedIndex = Watcher.IndexOf('n');
			CheckedChanged2(optCustom, null);
			//
			TTick.Value = Settings.Default.TTick;
			TDelay.Value = Settings.Default.TDelay;
			TRefresh.Value = Settings.Default.TRefresh;
			TAutoRefresh.Checked = Settings.Default.TAutoRefresh;
			WAggregateDisk.Checked = Watcher.Contains('_');
			selAggregateCaption.SelectedIndex = Watcher.IndexOf('_');

			// A new IconDesign is built on every load, which discards colour or font edits that
			// were not saved.
			IconDesign = new IconDesign();
			selColor.Items.Clear();
			selColor.Items.AddRange(IconDesign.selColor());
			selColor.SelectedIndex = 0;
			selFont.Items.Clear();
			selFont.Items.AddRange(IconDesign.selFont());
			selFont.SelectedIndex = 0;
			// Math.Abs gives a non-negative value, which is all the FontShadow control accepts
			// (its minimum is 0).
			FontShadow.Value = Math.Abs(Settings.Default.FontShadow);
			IconShadow.Value = Settings.Default.IconShadow;
		}
		private void Save()
		{
			// A blank LAN name unchecks the option before createTargetText runs, so no 'v' is
			// written.
			if (String.IsNullOrEmpty(SpecifiedLanName.Text.Trim()))
			{
				WSpecifiedLAN.Checked = false;
			}
			Settings.Default.Target = createTargetText();
			Settings.Default.TargetOmit = txtOmitDrive.Text;
			if (optCustom.Checked)
			{
				// The hand-typed drive list is stored only in custom mode; otherwise the
				// previously saved list is kept.
				Settings.Default.TargetCustom = txtCustom.Text;
			}
			Settings.Default.IgnoreBroadcastRx = IgnoreBroadcastRx.Checked;
			if (WSpecifiedLAN.Checked)
			{
				Settings.Default.SpecifiedLanName = SpecifiedLanName.Text;
			}
			Settings.Default.TTick = (ushort)TTick.Value;
			Settings.Default.TDelay = (ushort)TDelay.Value;
			Settings.Default.TRefresh = (ushort)TRefresh.Value;
			Settings.Default.TAutoRefresh = TAutoRefresh.Checked;
			IconDesign.Save();
			Settings.Default.FontShadow = (ushort)FontShadow.Value;
			Settings.Default.IconShadow = (short)IconShadow.Value;
			Settings.Default.Version = Application.ProductVersion;
			Settings.Default.Save();
			//
			KeyLock.loadSettings = true;
		}
		/// <summary>
		/// Builds the Target string in a fixed order: mode flag, drive letters, LAN letters, then
		/// key-lock and aggregate letters, each followed by its combo index. Example: custom mode,
		/// fixed disks, Ethernet, key-lock display, and Caps fixed ON (index 1) give "!Dlkc1".
		/// </summary>
		private string createTargetText()
		{
			StringBuilder sb = new StringBuilder();
			if (optCustom.Checked) sb.Append('!');
			if (WDisk.Checked) sb.Append('D');
			if (WRemovable.Checked) sb.Append('M');
			if (WRamDisk.Checked) sb.Append('R');
			if (WEthernet.Checked) sb.Append('l');
			if (WWireless.Checked) sb.Append('w');
			if (WSpecifiedLAN.Checked) sb.Append('v');
			if (WKeylock.Checked) sb.Append('k');
			if (XCapsLock.Checked)
			{
				sb.Append('c');
				sb.Append(CapsLock.SelectedIndex);
			}
			if (XScrLk.Checked)
			{
				sb.Append('s');
				sb.Append(ScrollLock.SelectedIndex);
			}
			if (XNumLk.Checked)
			{
				sb.Append('n');
				sb.Append(NumLock.SelectedIndex);
			}
			if (WAggregateDisk.Checked)
			{
				sb.Append('_');
				sb.Append(selAggregateCaption.SelectedIndex);
			}
			return sb.ToString();
		}
		/// <summary>
		/// Shared handler for the drive-target controls. It enables the auto-option controls or the
		/// custom text box according to the radio buttons.
		/// </summary>
		private void CheckedChanged(object sender, EventArgs e)
		{
			WDisk.Enabled = optAuto.Checked;
			WRemovable.Enabled = optAuto.Checked;
			WRamDisk.Enabled = optAuto.Checked;
			lblOmitDrive.Enabled = optAuto.Checked;
			txtOmitDrive.Enabled = optAuto.Checked;
			txtCustom.Enabled = optCustom.Checked;
			if (sender is TextBox)
			{
				TextBox tb = sender as TextBox;
				string s = tb.Text;
				// Keeps the text box upper case and puts the caret and selection back, because
				// assigning Text moves the caret.
				string n = s.ToUpper();
				if (n != s)
				{
					int p = tb.SelectionStart;
					int w = tb.SelectionLength;
					tb.Text = n;
					tb.Select(p, w);
				}
			}
			if (optAuto.Checked && sender != optCustom)
			{
				// In auto mode, any change recomputes the custom drive list from the current
				// target letters and the omitted drives, so it always shows what auto mode would
				// select.
				txtCustom.Text = Watcher.Get(createTargetText(), txtOmitDrive.Text, txtCustom.Text);
			}
			else if (optCustom.Checked && sender == optCustom)
			{
				txtCustom.Focus();
			}
		}
		private void CheckedChanged2(object sender, EventArgs e)
		{
			// A lock's combo is enabled only when key-lock display and that key's override are
			// both checked.
			XCapsLock.Enabled = WKeylock.Checked;
			XScrLk.Enabled = WKeylock.Checked;
			XNumLk.Enabled = WKeylock.Checked;
			CapsLock.Enabled = (WKeylock.Checked)
				&& XCapsLock.Checked;
			ScrollLock.Enabled = (WKeylock.Checked)
				&& XScrLk.Checked;
			NumLock.Enabled = (WKeylock.Checked)
				&& XNumLk.Checked;
			// After loading, focus moves to the combo of the override that was just turned on.
			if (Timer != null)
			{
				if (sender == XCapsLock && CapsLock.Enabled)
					CapsLock.Focus();
				else if (sender == XScrLk && ScrollLock.Enabled)
					ScrollLock.Focus();
				else if (sender == XNumLk && NumLock.Enabled)
					NumLock.Focus();
			}
		}
		private void FontDialog(object sender, EventArgs e)
		{
			int selIndex = selFont.SelectedIndex;
			if (selIndex >= 0)
			{
				using (FontDialog dlg = new FontDialog())
				{
					// Opens on the font of the selected entry. The limits allow only fixed-pitch
					// fonts from 6 to 10 points.
					dlg.Font = this.IconDesign.Fonts[selIndex];
					dlg.MaxSize = 10;
					dlg.MinSize = 6;
					dlg.FixedPitchOnly = true;
					dlg.FontMustExist = false;
					dlg.AllowVerticalFonts = false;
					dlg.AllowVectorFonts = true;
					dlg.ScriptsOnly = true;
					dlg.ShowColor = false;
					dlg.ShowEffects = false;
					if (dlg.ShowDialog() == DialogResult.OK)
					{
						this.IconDesign.Fonts[selIndex] = dlg.Font;
						if (selIndex == 0)
						{
							// Changing entry 0 also replaces entry 3 with an underlined copy of
							// the new font.
							this.IconDesign.Fonts[3] = new Font(dlg.Font, dlg.Font.Style | FontStyle.Underline);
						}
						selFont.SelectedIndex = selIndex;
						selFont.Invalidate();
					}
				}
			}
		}
		private void ColorDialog(object sender, EventArgs e)
		{
			int selIndex = selColor.SelectedIndex;
			if (selIndex >= 0)
			{
				using (ColorDialog dlg = new ColorDialog())
				{
					// The custom colour slots hold every current icon colour, plus the selected
					// one again in the last slot, all as Win32 colour values.
					int[] cc = new int[this.IconDesign.Colors.Length + 1];
					for (int i = 0; i < this.IconDesign.Colors.Length; i++)
					{
						cc[i] = ColorTranslator.ToWin32(this.IconDesign.Colors[i]);
					}
					cc[this.IconDesign.Colors.Length] = ColorTranslator.ToWin32(this.IconDesign.Colors[selIndex]);
					//
					dlg.Color = this.IconDesign.Colors[selIndex];
					dlg.CustomColors = cc;
					dlg.AnyColor = true;
					dlg.FullOpen = true;
					if (dlg.ShowDialog() == DialogResult.OK)
					{
						this.IconDesign.Colors[selIndex] = dlg.Color;
						selColor.SelectedIndex = selIndex;
						selColor.Invalidate();
					}
				}
			}
		}
		//
		private bool Check(ComboBox sender, Button e)
		{
			Point cp = sender.PointToClient(Control.MousePosition);
			Rectangle rc = sender.ClientRectangle;
			bool d = sender.DroppedDown;
			if (sender.DroppedDown)
			{
				// When the list is open, the hit area is extended down by one item height per
				// item.
				rc.Height += sender.Items.Count * sender.ItemHeight;
			}
			if (rc.Contains(cp))
			{
				if (sender.Focused)
				{
					int si = sender.SelectedIndex;
					e.PerformClick();
					sender.DroppedDown = d;
					sender.SelectedIndex = si;
					return true;
				}
				else
					sender.Focus();
			}
			return false;
		}
		//
		private void DrawItem(object sender, EventArgs e)
		{
			if (icon == null)
				return;
			// マウスカーソルが、フォーカスのある物の上にあって、その物の上で右クリックが押されて
			// いたら、色・フォントの選択を変更する。
			if (MouseButtons.Right == Control.MouseButtons)
			{
				Check(selColor, btnColor);
				Check(selFont, btnFont);
			}
			// icon
			int wait = (int)TTick.Value, on_wait = (int)TDelay.Value;
			this.IconDesign.FontShadow = (ushort)FontShadow.Value;
			this.IconDesign.IconShadow = (short)IconShadow.Value;
			// 'D' is drawn by default. With aggregation on, combo index 1 selects '1' and index 2
			// selects '0'.
			char aggregateIconIndicatorChar = 'D';
			if (WAggregateDisk.Checked)
			{
				if (selAggregateCaption.SelectedIndex == 1)
				{
					aggregateIconIndicatorChar = '1';
				}
				else if (selAggregateCaption.SelectedIndex == 2)
				{
					aggregateIconIndicatorChar = '0';
				}
			}
			this.IconDesign.DrawItem(icon, aggregateIconIndicatorChar, 0, drive.Check(wait, on_wait), WAggregateDisk.Checked);
			// The LAN slot is drawn on the right half, starting at half the icon width, and never
			// in aggregate style.
			this.IconDesign.DrawItem(icon, 'l', icon.Width / 2, driveR.Check(wait, on_wait), false);
			using (Graphics g = this.grpDesign.CreateGraphics())
			{
				// The bitmap is painted into the group box's caption row; the blank characters at
				// the start of its text leave room for it.
				g.DrawImage(icon, 10, 0);
			}
		}
		//
		private bool chkShortcut2DirInfo(object checkbox, ref string dirDispName, ref string dir, ref bool subdir)
		{
			// Maps one of the three shortcut checkboxes to its folder and display name, and
			// returns false for any other sender.
			if (!(checkbox is CheckBox))
			{
				return false;
			}
			//
			if (checkbox == chkShortcutDesktop)
			{
				dirDispName = "デスクトップ";
				dir = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
				subdir = false;
				return true;
			}
			//
			if (checkbox == chkShortcutStartup)
			{
				dirDispName = "スタートアップ";
				dir = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
				subdir = false;
				return true;
			}
			//
			if (checkbox == chkShortcutQuickLaunch)
			{
				dirDispName = "クイック起動バー(QuickLaunch)";
				// The Quick Launch folder is built from the appdata environment variable, not from
				// a SpecialFolder value.
				dir = Environment.GetEnvironmentVariable("appdata") + "\\Microsoft\\Internet Explorer\\Quick Launch";
				subdir = false;
				return true;
			}
			//
			return false;
		}
		//
		private void getShortcutStateIntoCheckbox(CheckBox checkbox)
		{
			string dirDispName = null;
			string dir = null;
			bool subdir = false;
			if (!chkShortcut2DirInfo(checkbox, ref dirDispName, ref dir, ref subdir))
			{
				return;
			}
			//
			string shortcutFilePath = null;	// ショートカットファイル名は処理時に判明しないので null として、Exception 取りのみに使う
			CheckState state = CheckState.Unchecked;
			try
			{
				// ショートカットの存在確認
				shortcutFilePath = ShortcutFile.ToShortcutPath(dir, SHORTCUT_NAME, subdir);
				string realPath = ShortcutFile.ToRealPath(shortcutFilePath);
				if (String.IsNullOrEmpty(realPath))
				{
					// ショートカットが存在していなければ state も Unchecked のまま(false)
					state = CheckState.Unchecked;
				}
				else if (!Assembly.GetEntryAssembly().Location.Equals(realPath, StringComparison.OrdinalIgnoreCase))
				{
					// 他のショートカットなら state は Indeterminate
					state = CheckState.Indeterminate;
				}
				else
				{
					// 自分へのショートカットなら state は Checked(true)
					state = CheckState.Checked;
				}
			}
			catch (Exception)
			{
				// エラー発生の場合は未状態で動作不可とする
				checkbox.Enabled = false;
			}
			checkbox.CheckState = state;
		}
		//
		private void chkShortcut_Click(object sender, EventArgs e)
		{
			string dirDispName = null;
			string dir = null;
			bool subdir = false;
			if (!chkShortcut2DirInfo(sender, ref dirDispName, ref dir, ref subdir))
			{
				return;
			}
			CheckBox checkbox = (CheckBox)sender;
			// Click is raised after the checkbox has toggled, so Checked is the state the user
			// asked for.
			if (checkbox.Checked)
			{
				if (MessageBox.Show(
					dirDispName + "にショートカットを作成します。よろしいですか？",
					"ショートカット作成確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
					== DialogResult.Yes)
				{
					// ショートカット作成
					string shortcutFileName = "";
					foreach (Attribute attr in Assembly.GetEntryAssembly().GetCustomAttributes(true))
					{
						if (attr.GetType() == typeof(AssemblyDescriptionAttribute))
						{
							// The shortcut description is the entry assembly's
							// AssemblyDescriptionAttribute; if none is found it stays empty.
							shortcutFileName = ((AssemblyDescriptionAttribute)attr).Description;
						}
					}
					//
					if (subdir)
					{
						using (FolderBrowserDialog dlg = new FolderBrowserDialog())
						{
							dlg.Description = "ショートカットの作成先";
							dlg.RootFolder = Environment.SpecialFolder.Programs;
							if (dlg.ShowDialog() != DialogResult.OK)
							{
								getShortcutStateIntoCheckbox(checkbox);
								return;
							}
							dir = dlg.SelectedPath;
						}
					}
					//
					string error = ShortcutFile.CreateShortcutFile(dir, SHORTCUT_NAME, Assembly.GetEntryAssembly().Location, 0, shortcutFileName);
					if (error != null)
					{
						MessageBox.Show(error, "ショートカット作成エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
						getShortcutStateIntoCheckbox(checkbox);
						return;
					}
				}
			}
			else
			{
				if (MessageBox.Show(
					dirDispName + "のショートカットを削除します。よろしいですか？",
					"ショートカット作成確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
					== DialogResult.Yes)
				{
					// ショートカット削除
					string error = ShortcutFile.Delete(ShortcutFile.ToShortcutPath(dir, SHORTCUT_NAME, subdir));
					if (error != null)
					{
						MessageBox.Show(error, "ショートカット削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
						// エラーでも継続
					}
				}
			}
			// Whatever happened (declined, deleted, or a delete error), the checkbox is reread
			// from disk, so it matches what is really in the folder.
			getShortcutStateIntoCheckbox(checkbox);
		}
		//
		private class Monitor : Watcher
		{
			private Random Random;
			private volatile bool rd;
			private volatile bool wr;
			//
			internal Monitor(char drive, int rdCount, int wrCount)
				: base(drive)
			{
				// The RNG is seeded with the drive character, so each slot repeats the same
				// pseudo-random pattern every time the dialog opens.
				Random = new Random(drive);
				this.rdCount = rdCount;
				this.wrCount = wrCount;
			}
			internal int Check(int TTick, int TDelay)
			{
				int now = Environment.TickCount;
				if (rd)
				{
					// While a burst lasts, each tick continues it with probability
					// TTick/(3·TTick+20). Example: TTick 50 gives 50/170, about 29%.
					if (Random.Next(TTick * 3 + 20) < TTick)
						q = now;
				}
				else if (now - q > TTick * 2 + TDelay && Random.Next(1000) < rdCount)
				{
					q = now;
				}
				if (wr)
				{
					if (Random.Next(TTick * 3 + 20) < TTick)
						r = now;
				}
				else if (now - r > TTick * 2 + TDelay && Random.Next(1000) < wrCount)
				{
					r = now;
				}
				// A channel counts as active on the next tick only if its timestamp was set during
				// this call.
				rd = now == q;
				wr = now == r;
				return base.Check(now);
			}
		}
	}
}
