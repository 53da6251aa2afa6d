/*
 * Renders the tray icons, each split into a left and a right half that shows a drive letter, a LAN
 * letter or the lock-key state, with a colour pattern encoding activity. Colours, fonts and shadow
 * strengths are loaded from the application settings into fields, edited through index-aligned
 * name lists, and copied back by Save. Get allocates one small-icon bitmap, calls DrawItem once
 * per half for each pattern combination, and snapshots each result as an Icon. DrawItem fills,
 * frames and shades one half, and calls DrawString for the centred, optionally shadowed label.
 */
using System;

namespace DLW {
	internal class IconDesign {
		/// <summary>
		/// Indexes into Colors; this order must match both the Colors initializer and the selColor
		/// names.
		/// </summary>
		private const int CBack = 0;						//バー背景色
		private const int CRead = 1;						//Diskアクセス（Read）
		private const int CWrite = 2;						//Diskアクセス（Write）
		private const int CReadN = 3;						//LANアクセス（Receive）
		private const int CWriteN = 4;						//LANアクセス（Send）
		private const int CFont = 5;						//フォント
		private const int CFontVoid = 6;					//無効時色
		private const int CLockCaps = 7;					//XP部品 Caps補色
		private const int CLockScroll = 8;				//XP部品 Scroll補色
		private const int CLockNum = 9;					//XP部品 Num補色
		private const int CLockOff = 10;				//XP部品コマンド部文字色
		private const int CLockBg = 11;					//XP部品コマンド部背景色

		internal const int SM_CXSMICON = 49;			//小アイコンの横幅
		internal const int SM_CYSMICON = 50;			//小アイコンの高さ
		[System.Runtime.InteropServices.DllImport("user32")]
		internal static extern int GetSystemMetrics(int systemMetric);

		//-=== 変数 ===-
		internal readonly System.Drawing.Color[] Colors = new System.Drawing.Color[] {
			DLW.Properties.Settings.Default.CBack, DLW.Properties.Settings.Default.CRead, DLW.Properties.Settings.Default.CWrite,
			DLW.Properties.Settings.Default.CReadN, DLW.Properties.Settings.Default.CWriteN, DLW.Properties.Settings.Default.CFont,
			DLW.Properties.Settings.Default.CFontVoid, DLW.Properties.Settings.Default.CLockCaps, DLW.Properties.Settings.Default.CLockScroll,
			DLW.Properties.Settings.Default.CLockNum, DLW.Properties.Settings.Default.CLockOff, DLW.Properties.Settings.Default.CLockBg
		};
		/// <summary>
		/// Index 0 is the drive font, 1 the LAN font and 2 the lock-key font used by the 'k' item;
		/// index 3 is an underlined copy of index 0, built here rather than stored.
		/// </summary>
		internal System.Drawing.Font[] Fonts = new System.Drawing.Font[] {
			DLW.Properties.Settings.Default.Font, DLW.Properties.Settings.Default.FontN,
			DLW.Properties.Settings.Default.FontL,
			new System.Drawing.Font(DLW.Properties.Settings.Default.Font,
			DLW.Properties.Settings.Default.Font.Style | System.Drawing.FontStyle.Underline)
		};
		/// <summary>
		/// Alpha for label shadows; DrawString uses three quarters of it, so 200 gives 150.
		/// </summary>
		internal int FontShadow = DLW.Properties.Settings.Default.FontShadow;
		/// <summary>
		/// Signed: the magnitude is the alpha of the edge lines and the sign swaps which edges are
		/// light; Color.FromArgb throws if the magnitude exceeds 255.
		/// </summary>
		internal int IconShadow = DLW.Properties.Settings.Default.IconShadow;

		/// <summary>
		/// Returns one label per Colors slot, in the same index order.
		/// </summary>
		internal string[] selColor() {
			//色設定の項目名
			return new string[] {
				"通常背景", "Disk読込", "Disk書込", "LAN受信", "LAN送信", "アイコン文字", "無効時文字",
				"Capsキー", "Scrollキー", "Numキー",  "キーOff文字", "キー背景"
			};
		}
		/// <summary>
		/// Labels for Fonts[0] and Fonts[1] only; the lock-key and underlined fonts are not
		/// offered.
		/// </summary>
		internal string[] selFont() {
			//フォント設定の項目名
			return new string[] { "Drive名", "LAN種類" };
		}
		/// <summary>
		/// Copies the edited values into Settings.Default without calling its Save; Fonts[2],
		/// Fonts[3] and both shadow values are not written back.
		/// </summary>
		internal void Save() {
			DLW.Properties.Settings.Default.CBack = Colors[0];
			DLW.Properties.Settings.Default.CRead = Colors[1];
			DLW.Properties.Settings.Default.CWrite = Colors[2];
			DLW.Properties.Settings.Default.CReadN = Colors[3];
			DLW.Properties.Settings.Default.CWriteN = Colors[4];
			DLW.Properties.Settings.Default.CFont = Colors[5];
			DLW.Properties.Settings.Default.CFontVoid = Colors[6];
			DLW.Properties.Settings.Default.CLockCaps = Colors[7];
			DLW.Properties.Settings.Default.CLockScroll = Colors[8];
			DLW.Properties.Settings.Default.CLockNum = Colors[9];
			DLW.Properties.Settings.Default.CLockOff = Colors[CLockOff];
			DLW.Properties.Settings.Default.CLockBg = Colors[CLockBg];
			DLW.Properties.Settings.Default.Font = Fonts[0];
			DLW.Properties.Settings.Default.FontN = Fonts[1];
		}

		/// <summary>
		/// Creates a blank bitmap at the system small-icon size, so each half is half that width;
		/// the caller disposes it.
		/// </summary>
		internal static System.Drawing.Bitmap Bitmap() {
			return new System.Drawing.Bitmap(
				GetSystemMetrics(SM_CXSMICON), GetSystemMetrics(SM_CYSMICON));
		}

		// アイコン作成
		internal System.Drawing.Icon[][] Get(bool start, char drive, bool underline,
			char driveR, bool underlineR) {
			// With start, only pattern 0 is rendered, giving a 1×1 set; otherwise patterns 0 to 9
			// give a 10×10 grid indexed as [left pattern][right pattern].
			int e = start ? 1 : CLockOff;
			System.Drawing.Icon[][] ret = new System.Drawing.Icon[e][];
			using (System.Drawing.Bitmap bitmap = Bitmap()) {
				// A zero drive means there is no left half: only ret[0] is filled, holding the
				// right-half patterns, and any further rows stay null.
				if (drive > 0) {
					for(int i = 0; i < e; i++ ) {
						System.Drawing.Icon[] rets = new System.Drawing.Icon[e];
						for(int j = 0; j < e; j++) {
							// The same bitmap is redrawn for every cell and GetHicon snapshots it,
							// so each Icon keeps its own pixels; both halves are redrawn each time
							// because the clip limits each call to its own half.
							DrawItem(bitmap, drive, 0, i, underline);
							DrawItem(bitmap, driveR, bitmap.Width / 2, j, underlineR);
							rets[j] = System.Drawing.Icon.FromHandle(bitmap.GetHicon());
						}
						ret[i] = rets;
					}
				}else{
					System.Drawing.Icon[] rets = new System.Drawing.Icon[e];
					for(int j = 0; j < e; j++) {
						DrawItem(bitmap, driveR, bitmap.Width / 2, j, underlineR);
						rets[j] = System.Drawing.Icon.FromHandle(bitmap.GetHicon());
					}
					ret[0] = rets;
				}
			}
			return ret;
		}
		// DrawItem データをBitmapへ
		//   bitmap:ビットマップ
		//   drive:Drive識別子
		//   x:描画開始位置
		//   pattern:アイコンの表示形態パターン
		//     小文字＝LAN、大文字＝Disk
		internal void DrawItem(System.Drawing.Bitmap bitmap, char drive, int x,
			int pattern, bool underline) {
			// Lowercase letters select the LAN colour pair; any other character selects the disk
			// pair.
			bool isLan = (drive >= 'a' && drive <= 'z');
			System.Drawing.Color RW = Colors[isLan? CReadN : CRead];
			System.Drawing.Color WO = Colors[isLan? CWriteN : CWrite];
			using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap)) {
				int w = bitmap.Width / 2;
				int h = bitmap.Height;
				int t = 1;
				// Thickness of the top and bottom activity bands: a height of 16 gives ceil(14 /
				// 7) = 2.
				int ls = (int)Math.Ceiling((h - 2) / 7.0);
				// Clipping keeps every fill and label inside this half, so the other half drawn
				// earlier survives.
				g.SetClip(new System.Drawing.Rectangle(x, 0, w, h));
				// Here pattern is a bit set: 1 Caps, 2 Num, 4 Scroll. A set bit draws its letter
				// in its own colour with a shadow; a clear bit uses the off colour.
				if (drive == 'k') {	//ロックキー状態
					using (System.Drawing.Brush br = new System.Drawing.SolidBrush(Colors[CLockBg])) {
						g.FillRectangle(br, x, 0, w, h);
					}
					DrawString(g, "c", x, w - 1, h, h * 7 / 20,
						Colors[(pattern & 1) == 1 ? CLockCaps: CLockOff], Fonts[2],
						(pattern & 1) == 1 );
					DrawString(g, "n", x, w - 1, h, h - 1,
						Colors[(pattern & 2) == 2 ? CLockNum : CLockOff], Fonts[2],
						(pattern & 2) == 2);
					DrawString(g, "s", x + 2, w - 1, h, h * 13 / 20,
						Colors[(pattern & 4) == 4 ? CLockScroll : CLockOff], Fonts[2],
						(pattern & 4) == 4);
					// A lit n is drawn a second time, after the s, so it ends up on top of it.
					if ((pattern & 2) == 2) {
						DrawString(g, "n", x, w - 1, h, h - 1, Colors[CLockNum], Fonts[2], true );
					}
				} else {
					System.Drawing.Color C;
					// Background: 3 and 6 use the read colour; 0, 1, 2, 4 and 5 use the normal
					// background; 7 and above use the write colour.
					switch (pattern) {		//Disk Read/Write,LAN Receive/Send
						case 3: case 6:
							C = RW;
							break;
						default:
							C = pattern < 7 ? Colors[CBack] : WO;
							break;
					}
					using (System.Drawing.Brush bt = new System.Drawing.SolidBrush(C)) {
						g.FillRectangle(bt, x, 0, w, h);
					}
					// Pattern 9 then paints the top half in the read colour. The label that
					// follows uses the disabled colour and no shadow only for pattern 0, and it
					// uses the drive font (underlined if requested) for characters from '0' to
					// 'Z', otherwise the LAN font.
					if (pattern == 9) {
						using (System.Drawing.Brush bt = new System.Drawing.SolidBrush(RW)) {
							g.FillRectangle(bt, x, 0, w, h / 2);
						}
					}
					//文字（フォント）
					DrawString(g, drive.ToString(), x, w, h, 0,
						pattern != 0? Colors[CFont] : Colors[CFontVoid],
						drive >= '0' && drive <= 'Z'? underline? Fonts[3] : Fonts[0] : Fonts[1],
						pattern != 0 );

					//通信パターン
					if (pattern >= 2 && pattern <= 9) {
						// Patterns 2 to 9 add a frame: the top band and the upper side strips use
						// the write colour for 4 and 7 and the read colour otherwise.
						using (System.Drawing.Brush bt = new System.Drawing.SolidBrush(
							pattern != 4 && pattern != 7 ? RW : WO)) {
							g.FillRectangle(bt, x, 0, w, ls);
							g.FillRectangle(bt, x, 0, t, h / 2);
							g.FillRectangle(bt, x + w - t, 0, t, h / 2);
						}
						// The lower side strips and the bottom band use the read colour only for 2
						// and 3; for example, pattern 4 is write colour all round, and pattern 5
						// is read on top and write below.
						using (System.Drawing.Brush bt = new System.Drawing.SolidBrush(
							pattern == 2 || pattern == 3 ? RW : WO)) {
							g.FillRectangle(bt, x, h / 2, t, h / 2);
							g.FillRectangle(bt, x + w - t, h / 2, t, h / 2);
							g.FillRectangle(bt, x, h - ls, w, ls);
						}
					}
				}
				//アイコン陰影
				using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(
					Math.Abs(IconShadow),	IconShadow < 0 ? System.Drawing.Color.Black : System.Drawing.Color.White
				))) {
					//上辺と左辺
					g.DrawLine(pen, x, 0, x + w - 2, 0);
					g.DrawLine(pen, x, 0, x, h - 2);
				}
				// A negative IconShadow makes the top and left edges black and the bottom and
				// right edges white; a positive value reverses this.
				using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(
					Math.Abs(IconShadow),	IconShadow < 0 ? System.Drawing.Color.White : System.Drawing.Color.Black
				))) {
					//下辺と右辺
					g.DrawLine(pen, x + 1, h - 1, x + w - 1, h - 1);
					g.DrawLine(pen, x + w - 1, 1, x + w - 1, h - 1);
				}
				g.ResetClip();
			}
		}
		//Driveラベル・LANラベル描画
		private void DrawString(System.Drawing.Graphics g, String text, int x, int w, int height,
			int yOffset, System.Drawing.Color c, System.Drawing.Font f, bool FontShadow) {
			// 文字：中央や下辺への揃えのでは文字の正確な横幅が得られないため中央ぞろえに
			System.Drawing.StringFormat sf = new System.Drawing.StringFormat();
			sf.Alignment = System.Drawing.StringAlignment.Center;
			sf.LineAlignment = System.Drawing.StringAlignment.Near;
			sf.FormatFlags = System.Drawing.StringFormatFlags.NoWrap;
			//Descentが割と下の方に食い込んでいるフォントは描画位置調整
			int height2 = f.FontFamily.GetEmHeight(f.Style);
			int height3 = f.FontFamily.GetLineSpacing(f.Style);
			int height1 = f.FontFamily.GetCellDescent(f.Style);
			float height4 = f.SizeInPoints * g.DpiY / 72f * (1f + (float)(height3 - height2 + height1) / height2 / 2f);
			// Centres that box vertically, but never above y = 2; for example, height 16 and
			// height4 11 give 8 − round(6) = 2.
			int posY = height / 2 - (int)Math.Round((height4 + 1f) / 2f);
			if(posY<2) posY = 2;
			// A positive yOffset instead puts the baseline at that y by subtracting the ascent in
			// pixels; the lock-key letters use this to stack at 35%, 65% and the full height.
			if( yOffset > 0) {
				posY = yOffset - (int)(f.SizeInPoints * g.DpiY / 72f *
					f.FontFamily.GetCellAscent(f.Style) / height2);
			}
			if (FontShadow) {
				// The shadow contrasts with the text: a weighted brightness R·30 + G·59 + B·11
				// above 12800 picks black (white text gives 25500), and darker text gets a white
				// shadow.
				System.Drawing.Color sh = c.R * 30 + c.G * 59 + c.B * 11 > 128 * 100 ?
					System.Drawing.Color.Black : System.Drawing.Color.White;
				using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(
					System.Drawing.Color.FromArgb(this.FontShadow * 3 / 4, sh))) {
					// The shadow is drawn one pixel down and one pixel down-right, underneath the
					// main text drawn next.
					g.DrawString(text, f, brush,
						new System.Drawing.RectangleF(x, posY + 1, w, height), sf);
					g.DrawString(text, f, brush,
						new System.Drawing.RectangleF(x + 1, posY + 1, w, height), sf);
				}
			}
			using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(c)) {
				System.Drawing.RectangleF rect = new System.Drawing.RectangleF(x, posY, w, height);
				g.DrawString(text, f, brush, rect, sf);
			}
			sf.Dispose();
		}
	}
}
