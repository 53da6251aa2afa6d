namespace DLW
{
	partial class MainForm
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		//
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.CheckBox chkShortcutStartup;
		private System.Windows.Forms.CheckBox chkShortcutDesktop;
		private System.Windows.Forms.CheckBox chkShortcutQuickLaunch;
		private System.Windows.Forms.GroupBox grpDesign;
		private System.Windows.Forms.ComboBox selColor;
		private System.Windows.Forms.Button btnColor;
		private System.Windows.Forms.ComboBox selFont;
		private System.Windows.Forms.Button btnFont;
		private System.Windows.Forms.NumericUpDown FontShadow;
		private System.Windows.Forms.NumericUpDown IconShadow;
		private System.Windows.Forms.NumericUpDown TTick;
		private System.Windows.Forms.NumericUpDown TDelay;
		private System.Windows.Forms.NumericUpDown TRefresh;
		private System.Windows.Forms.CheckBox TAutoRefresh;
		private System.Windows.Forms.CheckBox WKeylock;
		private System.Windows.Forms.CheckBox XCapsLock;
		private System.Windows.Forms.CheckBox XScrLk;
		private System.Windows.Forms.CheckBox XNumLk;
		private System.Windows.Forms.CheckBox WEthernet;
		private System.Windows.Forms.CheckBox WWireless;
		private System.Windows.Forms.CheckBox IgnoreBroadcastRx;
		private System.Windows.Forms.RadioButton optAuto;
		private System.Windows.Forms.CheckBox WDisk;
		private System.Windows.Forms.CheckBox WRemovable;
		private System.Windows.Forms.CheckBox WRamDisk;
		private System.Windows.Forms.Label lblOmitDrive;
		private System.Windows.Forms.TextBox txtOmitDrive;
		private System.Windows.Forms.RadioButton optCustom;
		private System.Windows.Forms.TextBox txtCustom;
		private System.Windows.Forms.ComboBox ScrollLock;
		private System.Windows.Forms.ComboBox NumLock;
		private System.Windows.Forms.ComboBox CapsLock;
		private System.Windows.Forms.CheckBox WAggregateDisk;
		private System.Windows.Forms.CheckBox WSpecifiedLAN;
		private System.Windows.Forms.ComboBox SpecifiedLanName;
		private System.Windows.Forms.ComboBox selAggregateCaption;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.GroupBox grpShortcut;
			System.Windows.Forms.Label lblColor;
			System.Windows.Forms.Label lblFont;
			System.Windows.Forms.Label lblShadow;
			System.Windows.Forms.Label lblIconShadow;
			System.Windows.Forms.GroupBox grpDisplay;
			System.Windows.Forms.Label lblInterval;
			System.Windows.Forms.Label lblDelay;
			System.Windows.Forms.Label lblRefresh;
			System.Windows.Forms.GroupBox grpKeyLock;
			System.Windows.Forms.GroupBox grpLan;
			System.Windows.Forms.GroupBox grpDrive;
			this.chkShortcutStartup = new System.Windows.Forms.CheckBox();
			this.chkShortcutDesktop = new System.Windows.Forms.CheckBox();
			this.chkShortcutQuickLaunch = new System.Windows.Forms.CheckBox();
			this.TTick = new System.Windows.Forms.NumericUpDown();
			this.TDelay = new System.Windows.Forms.NumericUpDown();
			this.TRefresh = new System.Windows.Forms.NumericUpDown();
			this.TAutoRefresh = new System.Windows.Forms.CheckBox();
			this.WAggregateDisk = new System.Windows.Forms.CheckBox();
			this.selAggregateCaption = new System.Windows.Forms.ComboBox();
			this.WKeylock = new System.Windows.Forms.CheckBox();
			this.XCapsLock = new System.Windows.Forms.CheckBox();
			this.XScrLk = new System.Windows.Forms.CheckBox();
			this.XNumLk = new System.Windows.Forms.CheckBox();
			this.ScrollLock = new System.Windows.Forms.ComboBox();
			this.NumLock = new System.Windows.Forms.ComboBox();
			this.CapsLock = new System.Windows.Forms.ComboBox();
			this.WEthernet = new System.Windows.Forms.CheckBox();
			this.WWireless = new System.Windows.Forms.CheckBox();
			this.IgnoreBroadcastRx = new System.Windows.Forms.CheckBox();
			this.WSpecifiedLAN = new System.Windows.Forms.CheckBox();
			this.SpecifiedLanName = new System.Windows.Forms.ComboBox();
			this.optAuto = new System.Windows.Forms.RadioButton();
			this.WDisk = new System.Windows.Forms.CheckBox();
			this.WRemovable = new System.Windows.Forms.CheckBox();
			this.WRamDisk = new System.Windows.Forms.CheckBox();
			this.lblOmitDrive = new System.Windows.Forms.Label();
			this.txtOmitDrive = new System.Windows.Forms.TextBox();
			this.optCustom = new System.Windows.Forms.RadioButton();
			this.txtCustom = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.btnReset = new System.Windows.Forms.Button();
			this.grpDesign = new System.Windows.Forms.GroupBox();
			this.selColor = new System.Windows.Forms.ComboBox();
			this.btnColor = new System.Windows.Forms.Button();
			this.selFont = new System.Windows.Forms.ComboBox();
			this.btnFont = new System.Windows.Forms.Button();
			this.FontShadow = new System.Windows.Forms.NumericUpDown();
			this.IconShadow = new System.Windows.Forms.NumericUpDown();
			grpShortcut = new System.Windows.Forms.GroupBox();
			lblColor = new System.Windows.Forms.Label();
			lblFont = new System.Windows.Forms.Label();
			lblShadow = new System.Windows.Forms.Label();
			lblIconShadow = new System.Windows.Forms.Label();
			grpDisplay = new System.Windows.Forms.GroupBox();
			lblInterval = new System.Windows.Forms.Label();
			lblDelay = new System.Windows.Forms.Label();
			lblRefresh = new System.Windows.Forms.Label();
			grpKeyLock = new System.Windows.Forms.GroupBox();
			grpLan = new System.Windows.Forms.GroupBox();
			grpDrive = new System.Windows.Forms.GroupBox();
			grpShortcut.SuspendLayout();
			grpDisplay.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TTick)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TDelay)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TRefresh)).BeginInit();
			grpKeyLock.SuspendLayout();
			grpLan.SuspendLayout();
			grpDrive.SuspendLayout();
			this.grpDesign.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.FontShadow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.IconShadow)).BeginInit();
			this.SuspendLayout();
			// 
			// grpShortcut
			// 
			grpShortcut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			grpShortcut.Controls.Add(this.chkShortcutStartup);
			grpShortcut.Controls.Add(this.chkShortcutDesktop);
			grpShortcut.Controls.Add(this.chkShortcutQuickLaunch);
			grpShortcut.Location = new System.Drawing.Point(262, 281);
			grpShortcut.Name = "grpShortcut";
			grpShortcut.Size = new System.Drawing.Size(200, 97);
			grpShortcut.TabIndex = 5;
			grpShortcut.TabStop = false;
			grpShortcut.Text = "起動ショートカット作成";
			// 
			// chkShortcutStartup
			// 
			this.chkShortcutStartup.AutoSize = true;
			this.chkShortcutStartup.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.chkShortcutStartup.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkShortcutStartup.Location = new System.Drawing.Point(6, 18);
			this.chkShortcutStartup.Name = "chkShortcutStartup";
			this.chkShortcutStartup.Size = new System.Drawing.Size(183, 28);
			this.chkShortcutStartup.TabIndex = 0;
			this.chkShortcutStartup.Text = "スタートアップ常駐(&U)\r\n※スタートメニューへ登録します";
			// 
			// chkShortcutDesktop
			// 
			this.chkShortcutDesktop.AutoSize = true;
			this.chkShortcutDesktop.Location = new System.Drawing.Point(6, 52);
			this.chkShortcutDesktop.Name = "chkShortcutDesktop";
			this.chkShortcutDesktop.Size = new System.Drawing.Size(91, 16);
			this.chkShortcutDesktop.TabIndex = 1;
			this.chkShortcutDesktop.Text = "デスクトップ(&H)";
			// 
			// chkShortcutQuickLaunch
			// 
			this.chkShortcutQuickLaunch.AutoSize = true;
			this.chkShortcutQuickLaunch.Location = new System.Drawing.Point(6, 74);
			this.chkShortcutQuickLaunch.Name = "chkShortcutQuickLaunch";
			this.chkShortcutQuickLaunch.Size = new System.Drawing.Size(105, 16);
			this.chkShortcutQuickLaunch.TabIndex = 2;
			this.chkShortcutQuickLaunch.Text = "QuickLaunch(&Q)";
			// 
			// lblColor
			// 
			lblColor.AutoSize = true;
			lblColor.Location = new System.Drawing.Point(6, 21);
			lblColor.Name = "lblColor";
			lblColor.Size = new System.Drawing.Size(33, 12);
			lblColor.TabIndex = 0;
			lblColor.Text = "色(&C)";
			// 
			// lblFont
			// 
			lblFont.AutoSize = true;
			lblFont.Location = new System.Drawing.Point(6, 47);
			lblFont.Name = "lblFont";
			lblFont.Size = new System.Drawing.Size(53, 12);
			lblFont.TabIndex = 3;
			lblFont.Text = "フォント(&T)";
			// 
			// lblShadow
			// 
			lblShadow.AutoSize = true;
			lblShadow.Location = new System.Drawing.Point(7, 72);
			lblShadow.Margin = new System.Windows.Forms.Padding(0);
			lblShadow.Name = "lblShadow";
			lblShadow.Size = new System.Drawing.Size(32, 12);
			lblShadow.TabIndex = 6;
			lblShadow.Text = "影(&Z)";
			// 
			// lblIconShadow
			// 
			lblIconShadow.AutoSize = true;
			lblIconShadow.Location = new System.Drawing.Point(97, 72);
			lblIconShadow.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			lblIconShadow.Name = "lblIconShadow";
			lblIconShadow.Size = new System.Drawing.Size(44, 12);
			lblIconShadow.TabIndex = 8;
			lblIconShadow.Text = "凸凹(&Y)";
			// 
			// grpDisplay
			// 
			grpDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			grpDisplay.Controls.Add(lblInterval);
			grpDisplay.Controls.Add(this.TTick);
			grpDisplay.Controls.Add(lblDelay);
			grpDisplay.Controls.Add(this.TDelay);
			grpDisplay.Controls.Add(this.TRefresh);
			grpDisplay.Controls.Add(lblRefresh);
			grpDisplay.Controls.Add(this.TAutoRefresh);
			grpDisplay.Controls.Add(this.WAggregateDisk);
			grpDisplay.Controls.Add(this.selAggregateCaption);
			grpDisplay.Location = new System.Drawing.Point(262, 12);
			grpDisplay.Name = "grpDisplay";
			grpDisplay.Size = new System.Drawing.Size(200, 160);
			grpDisplay.TabIndex = 3;
			grpDisplay.TabStop = false;
			grpDisplay.Text = "タスクトレイ表示設定";
			// 
			// lblInterval
			// 
			lblInterval.Location = new System.Drawing.Point(6, 20);
			lblInterval.Name = "lblInterval";
			lblInterval.Size = new System.Drawing.Size(90, 12);
			lblInterval.TabIndex = 0;
			lblInterval.Text = "更新間隔ミリ秒(&I)";
			// 
			// TTick
			// 
			this.TTick.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.TTick.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.TTick.Location = new System.Drawing.Point(106, 18);
			this.TTick.Maximum = new decimal(new int[] {
            9990,
            0,
            0,
            0});
			this.TTick.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.TTick.Name = "TTick";
			this.TTick.Size = new System.Drawing.Size(49, 19);
			this.TTick.TabIndex = 1;
			this.TTick.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TTick.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
			// 
			// lblDelay
			// 
			lblDelay.Location = new System.Drawing.Point(6, 45);
			lblDelay.Name = "lblDelay";
			lblDelay.Size = new System.Drawing.Size(94, 12);
			lblDelay.TabIndex = 2;
			lblDelay.Text = "延長表示ミリ秒(&X)";
			// 
			// TDelay
			// 
			this.TDelay.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.TDelay.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.TDelay.Location = new System.Drawing.Point(106, 43);
			this.TDelay.Maximum = new decimal(new int[] {
            9990,
            0,
            0,
            0});
			this.TDelay.Name = "TDelay";
			this.TDelay.Size = new System.Drawing.Size(49, 19);
			this.TDelay.TabIndex = 3;
			this.TDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TDelay.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
			// 
			// TRefresh
			// 
			this.TRefresh.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.TRefresh.Location = new System.Drawing.Point(6, 68);
			this.TRefresh.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
			this.TRefresh.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.TRefresh.Name = "TRefresh";
			this.TRefresh.Size = new System.Drawing.Size(43, 19);
			this.TRefresh.TabIndex = 5;
			this.TRefresh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TRefresh.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
			// 
			// lblRefresh
			// 
			lblRefresh.Location = new System.Drawing.Point(55, 71);
			lblRefresh.Name = "lblRefresh";
			lblRefresh.Size = new System.Drawing.Size(139, 15);
			lblRefresh.TabIndex = 4;
			lblRefresh.Text = "秒毎にドライブ着脱検知(&J)";
			// 
			// TAutoRefresh
			// 
			this.TAutoRefresh.AutoSize = true;
			this.TAutoRefresh.Location = new System.Drawing.Point(21, 93);
			this.TAutoRefresh.Name = "TAutoRefresh";
			this.TAutoRefresh.Size = new System.Drawing.Size(169, 16);
			this.TAutoRefresh.TabIndex = 6;
			this.TAutoRefresh.Text = "ドライブ着脱時にリフレッシュ(&R)";
			// 
			// WAggregateDisk
			// 
			this.WAggregateDisk.AutoSize = true;
			this.WAggregateDisk.Checked = true;
			this.WAggregateDisk.CheckState = System.Windows.Forms.CheckState.Checked;
			this.WAggregateDisk.Location = new System.Drawing.Point(6, 115);
			this.WAggregateDisk.Name = "WAggregateDisk";
			this.WAggregateDisk.Size = new System.Drawing.Size(173, 16);
			this.WAggregateDisk.TabIndex = 7;
			this.WAggregateDisk.Text = "複数パーティション集約表示(&G)";
			// 
			// selAggregateCaption
			// 
			this.selAggregateCaption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.selAggregateCaption.Location = new System.Drawing.Point(45, 134);
			this.selAggregateCaption.Margin = new System.Windows.Forms.Padding(0);
			this.selAggregateCaption.Name = "selAggregateCaption";
			this.selAggregateCaption.Size = new System.Drawing.Size(140, 20);
			this.selAggregateCaption.TabIndex = 8;
			// 
			// grpKeyLock
			// 
			grpKeyLock.Controls.Add(this.WKeylock);
			grpKeyLock.Controls.Add(this.XCapsLock);
			grpKeyLock.Controls.Add(this.XScrLk);
			grpKeyLock.Controls.Add(this.XNumLk);
			grpKeyLock.Controls.Add(this.ScrollLock);
			grpKeyLock.Controls.Add(this.NumLock);
			grpKeyLock.Controls.Add(this.CapsLock);
			grpKeyLock.Location = new System.Drawing.Point(12, 294);
			grpKeyLock.Name = "grpKeyLock";
			grpKeyLock.Size = new System.Drawing.Size(244, 108);
			grpKeyLock.TabIndex = 2;
			grpKeyLock.TabStop = false;
			grpKeyLock.Text = "Caps/Scroll/NumLockキー";
			// 
			// WKeylock
			// 
			this.WKeylock.AutoSize = true;
			this.WKeylock.Checked = true;
			this.WKeylock.CheckState = System.Windows.Forms.CheckState.Checked;
			this.WKeylock.Location = new System.Drawing.Point(6, 18);
			this.WKeylock.Name = "WKeylock";
			this.WKeylock.Size = new System.Drawing.Size(131, 16);
			this.WKeylock.TabIndex = 0;
			this.WKeylock.Text = "キーロック状態表示(&K)";
			// 
			// XCapsLock
			// 
			this.XCapsLock.AutoSize = true;
			this.XCapsLock.Location = new System.Drawing.Point(21, 40);
			this.XCapsLock.Name = "XCapsLock";
			this.XCapsLock.Size = new System.Drawing.Size(121, 16);
			this.XCapsLock.TabIndex = 1;
			this.XCapsLock.Text = "Capsキー無効化(&P)";
			// 
			// XScrLk
			// 
			this.XScrLk.AutoSize = true;
			this.XScrLk.Location = new System.Drawing.Point(21, 62);
			this.XScrLk.Name = "XScrLk";
			this.XScrLk.Size = new System.Drawing.Size(124, 16);
			this.XScrLk.TabIndex = 3;
			this.XScrLk.Text = "Scrollキー無効化(&S)";
			// 
			// XNumLk
			// 
			this.XNumLk.AutoSize = true;
			this.XNumLk.Location = new System.Drawing.Point(21, 84);
			this.XNumLk.Name = "XNumLk";
			this.XNumLk.Size = new System.Drawing.Size(131, 16);
			this.XNumLk.TabIndex = 5;
			this.XNumLk.Text = "NumLkキー無効化(&N)";
			// 
			// ScrollLock
			// 
			this.ScrollLock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ScrollLock.Location = new System.Drawing.Point(158, 60);
			this.ScrollLock.Name = "ScrollLock";
			this.ScrollLock.Size = new System.Drawing.Size(81, 20);
			this.ScrollLock.TabIndex = 4;
			// 
			// NumLock
			// 
			this.NumLock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.NumLock.Location = new System.Drawing.Point(158, 82);
			this.NumLock.Name = "NumLock";
			this.NumLock.Size = new System.Drawing.Size(81, 20);
			this.NumLock.TabIndex = 6;
			// 
			// CapsLock
			// 
			this.CapsLock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CapsLock.Location = new System.Drawing.Point(158, 38);
			this.CapsLock.Name = "CapsLock";
			this.CapsLock.Size = new System.Drawing.Size(81, 20);
			this.CapsLock.TabIndex = 2;
			// 
			// grpLan
			// 
			grpLan.Controls.Add(this.WEthernet);
			grpLan.Controls.Add(this.WWireless);
			grpLan.Controls.Add(this.IgnoreBroadcastRx);
			grpLan.Controls.Add(this.WSpecifiedLAN);
			grpLan.Controls.Add(this.SpecifiedLanName);
			grpLan.Location = new System.Drawing.Point(12, 174);
			grpLan.Name = "grpLan";
			grpLan.Size = new System.Drawing.Size(244, 114);
			grpLan.TabIndex = 1;
			grpLan.TabStop = false;
			grpLan.Text = "LAN表示対象";
			// 
			// WEthernet
			// 
			this.WEthernet.AutoSize = true;
			this.WEthernet.Location = new System.Drawing.Point(6, 18);
			this.WEthernet.Name = "WEthernet";
			this.WEthernet.Size = new System.Drawing.Size(143, 16);
			this.WEthernet.TabIndex = 0;
			this.WEthernet.Text = "LAN(&L) ※Ethernet全般";
			// 
			// WWireless
			// 
			this.WWireless.AutoSize = true;
			this.WWireless.Location = new System.Drawing.Point(6, 40);
			this.WWireless.Name = "WWireless";
			this.WWireless.Size = new System.Drawing.Size(87, 16);
			this.WWireless.TabIndex = 1;
			this.WWireless.Text = "無線LAN(&W)";
			// 
			// IgnoreBroadcastRx
			// 
			this.IgnoreBroadcastRx.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.IgnoreBroadcastRx.AutoSize = true;
			this.IgnoreBroadcastRx.Location = new System.Drawing.Point(21, 92);
			this.IgnoreBroadcastRx.Name = "IgnoreBroadcastRx";
			this.IgnoreBroadcastRx.Size = new System.Drawing.Size(184, 16);
			this.IgnoreBroadcastRx.TabIndex = 4;
			this.IgnoreBroadcastRx.Text = "Broadcast受信パケットは無視(&B)";
			// 
			// WSpecifiedLAN
			// 
			this.WSpecifiedLAN.AutoSize = true;
			this.WSpecifiedLAN.Checked = true;
			this.WSpecifiedLAN.CheckState = System.Windows.Forms.CheckState.Checked;
			this.WSpecifiedLAN.Location = new System.Drawing.Point(21, 70);
			this.WSpecifiedLAN.Name = "WSpecifiedLAN";
			this.WSpecifiedLAN.Size = new System.Drawing.Size(131, 16);
			this.WSpecifiedLAN.TabIndex = 2;
			this.WSpecifiedLAN.Text = "一部LANを別表示(&V)";
			// 
			// SpecifiedLanName
			// 
			this.SpecifiedLanName.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.SpecifiedLanName.Location = new System.Drawing.Point(155, 68);
			this.SpecifiedLanName.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.SpecifiedLanName.MaxLength = 8;
			this.SpecifiedLanName.Name = "SpecifiedLanName";
			this.SpecifiedLanName.Size = new System.Drawing.Size(83, 20);
			this.SpecifiedLanName.TabIndex = 3;
			// 
			// grpDrive
			// 
			grpDrive.Controls.Add(this.optAuto);
			grpDrive.Controls.Add(this.WDisk);
			grpDrive.Controls.Add(this.WRemovable);
			grpDrive.Controls.Add(this.WRamDisk);
			grpDrive.Controls.Add(this.lblOmitDrive);
			grpDrive.Controls.Add(this.txtOmitDrive);
			grpDrive.Controls.Add(this.optCustom);
			grpDrive.Controls.Add(this.txtCustom);
			grpDrive.Location = new System.Drawing.Point(12, 12);
			grpDrive.Name = "grpDrive";
			grpDrive.Size = new System.Drawing.Size(244, 156);
			grpDrive.TabIndex = 0;
			grpDrive.TabStop = false;
			grpDrive.Text = "ドライブ表示対象";
			// 
			// optAuto
			// 
			this.optAuto.AutoSize = true;
			this.optAuto.Location = new System.Drawing.Point(6, 18);
			this.optAuto.Name = "optAuto";
			this.optAuto.Size = new System.Drawing.Size(85, 16);
			this.optAuto.TabIndex = 0;
			this.optAuto.TabStop = true;
			this.optAuto.Text = "自動設定(&1)";
			// 
			// WDisk
			// 
			this.WDisk.AutoSize = true;
			this.WDisk.Location = new System.Drawing.Point(21, 40);
			this.WDisk.Name = "WDisk";
			this.WDisk.Size = new System.Drawing.Size(163, 16);
			this.WDisk.TabIndex = 1;
			this.WDisk.Text = "HDD等固定ディスクすべて(&D)";
			// 
			// WRemovable
			// 
			this.WRemovable.AutoSize = true;
			this.WRemovable.Location = new System.Drawing.Point(21, 62);
			this.WRemovable.Name = "WRemovable";
			this.WRemovable.Size = new System.Drawing.Size(160, 16);
			this.WRemovable.TabIndex = 2;
			this.WRemovable.Text = "リムーバブルメモリ等すべて(&F)";
			// 
			// WRamDisk
			// 
			this.WRamDisk.AutoSize = true;
			this.WRamDisk.Location = new System.Drawing.Point(21, 84);
			this.WRamDisk.Name = "WRamDisk";
			this.WRamDisk.Size = new System.Drawing.Size(134, 16);
			this.WRamDisk.TabIndex = 3;
			this.WRamDisk.Text = "一部のRAMディスク(&M)";
			// 
			// lblOmitDrive
			// 
			this.lblOmitDrive.AutoSize = true;
			this.lblOmitDrive.Location = new System.Drawing.Point(19, 109);
			this.lblOmitDrive.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
			this.lblOmitDrive.Name = "lblOmitDrive";
			this.lblOmitDrive.Size = new System.Drawing.Size(79, 12);
			this.lblOmitDrive.TabIndex = 4;
			this.lblOmitDrive.Text = "除外ドライブ(&E)";
			// 
			// txtOmitDrive
			// 
			this.txtOmitDrive.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtOmitDrive.Location = new System.Drawing.Point(119, 106);
			this.txtOmitDrive.MaxLength = 8;
			this.txtOmitDrive.Name = "txtOmitDrive";
			this.txtOmitDrive.Size = new System.Drawing.Size(75, 19);
			this.txtOmitDrive.TabIndex = 5;
			// 
			// optCustom
			// 
			this.optCustom.Location = new System.Drawing.Point(6, 132);
			this.optCustom.Name = "optCustom";
			this.optCustom.Size = new System.Drawing.Size(108, 16);
			this.optCustom.TabIndex = 6;
			this.optCustom.TabStop = true;
			this.optCustom.Text = "ドライブ名指定(&2)";
			// 
			// txtCustom
			// 
			this.txtCustom.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtCustom.Location = new System.Drawing.Point(119, 131);
			this.txtCustom.MaxLength = 8;
			this.txtCustom.Name = "txtCustom";
			this.txtCustom.Size = new System.Drawing.Size(75, 19);
			this.txtCustom.TabIndex = 7;
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(209, 408);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(80, 23);
			this.btnOk.TabIndex = 6;
			this.btnOk.Text = "&OK";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(295, 408);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "キャンセル";
			// 
			// btnApply
			// 
			this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnApply.Location = new System.Drawing.Point(382, 408);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(80, 23);
			this.btnApply.TabIndex = 8;
			this.btnApply.Text = "適用(&A)";
			// 
			// btnReset
			// 
			this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnReset.Location = new System.Drawing.Point(12, 408);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(80, 23);
			this.btnReset.TabIndex = 9;
			this.btnReset.Text = "設定リセット";
			// 
			// grpDesign
			// 
			this.grpDesign.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.grpDesign.Controls.Add(lblColor);
			this.grpDesign.Controls.Add(this.selColor);
			this.grpDesign.Controls.Add(this.btnColor);
			this.grpDesign.Controls.Add(lblFont);
			this.grpDesign.Controls.Add(this.selFont);
			this.grpDesign.Controls.Add(this.btnFont);
			this.grpDesign.Controls.Add(lblShadow);
			this.grpDesign.Controls.Add(this.FontShadow);
			this.grpDesign.Controls.Add(lblIconShadow);
			this.grpDesign.Controls.Add(this.IconShadow);
			this.grpDesign.Location = new System.Drawing.Point(262, 178);
			this.grpDesign.Name = "grpDesign";
			this.grpDesign.Size = new System.Drawing.Size(200, 97);
			this.grpDesign.TabIndex = 4;
			this.grpDesign.TabStop = false;
			this.grpDesign.Text = "\u3000 \u3000アイコンデザイン";
			// 
			// selColor
			// 
			this.selColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.selColor.Location = new System.Drawing.Point(45, 18);
			this.selColor.MaxDropDownItems = 15;
			this.selColor.Name = "selColor";
			this.selColor.Size = new System.Drawing.Size(101, 20);
			this.selColor.TabIndex = 1;
			// 
			// btnColor
			// 
			this.btnColor.Location = new System.Drawing.Point(152, 16);
			this.btnColor.Name = "btnColor";
			this.btnColor.Size = new System.Drawing.Size(42, 23);
			this.btnColor.TabIndex = 2;
			this.btnColor.Text = "変更";
			this.btnColor.UseVisualStyleBackColor = true;
			// 
			// selFont
			// 
			this.selFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.selFont.Location = new System.Drawing.Point(65, 44);
			this.selFont.Name = "selFont";
			this.selFont.Size = new System.Drawing.Size(81, 20);
			this.selFont.TabIndex = 4;
			// 
			// btnFont
			// 
			this.btnFont.Location = new System.Drawing.Point(152, 42);
			this.btnFont.Name = "btnFont";
			this.btnFont.Size = new System.Drawing.Size(42, 23);
			this.btnFont.TabIndex = 5;
			this.btnFont.Text = "変更";
			this.btnFont.UseVisualStyleBackColor = true;
			// 
			// FontShadow
			// 
			this.FontShadow.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.FontShadow.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.FontShadow.Location = new System.Drawing.Point(42, 70);
			this.FontShadow.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
			this.FontShadow.Name = "FontShadow";
			this.FontShadow.Size = new System.Drawing.Size(49, 19);
			this.FontShadow.TabIndex = 7;
			this.FontShadow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.FontShadow.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			// 
			// IconShadow
			// 
			this.IconShadow.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.IconShadow.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.IconShadow.Location = new System.Drawing.Point(145, 70);
			this.IconShadow.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
			this.IconShadow.Minimum = new decimal(new int[] {
            90,
            0,
            0,
            -2147483648});
			this.IconShadow.Name = "IconShadow";
			this.IconShadow.Size = new System.Drawing.Size(49, 19);
			this.IconShadow.TabIndex = 9;
			this.IconShadow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.IconShadow.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			// 
			// MainForm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(474, 443);
			this.Controls.Add(grpDrive);
			this.Controls.Add(grpLan);
			this.Controls.Add(grpKeyLock);
			this.Controls.Add(grpDisplay);
			this.Controls.Add(this.grpDesign);
			this.Controls.Add(grpShortcut);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.btnReset);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			grpShortcut.ResumeLayout(false);
			grpShortcut.PerformLayout();
			grpDisplay.ResumeLayout(false);
			grpDisplay.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.TTick)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TDelay)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TRefresh)).EndInit();
			grpKeyLock.ResumeLayout(false);
			grpKeyLock.PerformLayout();
			grpLan.ResumeLayout(false);
			grpLan.PerformLayout();
			grpDrive.ResumeLayout(false);
			grpDrive.PerformLayout();
			this.grpDesign.ResumeLayout(false);
			this.grpDesign.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.FontShadow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.IconShadow)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
