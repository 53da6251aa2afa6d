/*
 * Tracks the Caps Lock, Num Lock and Scroll Lock toggle states, shows them in a drop-down menu and
 * in the notify-icon tooltip, and can force restricted keys back to the state checked in the menu.
 * The constructor builds the menu items. NotifyIcon attaches the menu and takes the tooltip text.
 * Check is polled and compares a bitmask of toggle states with the last one; on a change it
 * re-applies the checked states on the thread of Program.cms through Invoke. Toggles are produced
 * by synthesized key events sent through SendInput.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace DLW
{
    class KeyLock : Watcher
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct INPUT
        {
            public IntPtr type; // DWORD, padded to the alignment of the pointer-sized union that follows
            public short wVk;
            public short wScan;
            public int dwFlags;
            public int time;
            public IntPtr dwExtraInfo;
            /// <summary>
            /// filler and filler2 pad the struct so that its marshalled size, which is passed as
            /// cbsize, matches the native INPUT union; that union's largest member is bigger than
            /// the keyboard fields.
            /// </summary>
            public int filler;
            public int filler2;
        }

        [DllImport("user32")]
        static extern void SendInput(int nInputs, ref INPUT pInputs, int cbsize);

        [DllImport("user32")]
        static extern int GetKeyState(int vKey);

        /// <summary>
        /// Flips the key's toggle by sending a press and a release. If the key is already
        /// physically held (bit 0x8000), it sends up and then down, so the key is still held
        /// afterwards.
        /// </summary>
        static void SendInput(Keys wVk)
        {
            bool inputed = ((GetKeyState((int)wVk) & 0x8000/*pressed state*/) != 0);

            bool iscapslock = false;
            if ((Control.ModifierKeys & Keys.Shift) == 0 && wVk == Keys.Capital) // 大文字・小文字キーのみ Shift キーを押して Caps Lock キー
                iscapslock = true;

            // There are 4 events when Caps Lock is wrapped in Shift down/up and 2 otherwise. i
            // ends up equal to the number of entries filled.
            INPUT[] ii = new INPUT[iscapslock ? 4 : 2];
            int i = 0;
            if (iscapslock)
            {
                ii[i].type = (IntPtr)1; // KEYBOARD 
                ii[i].wVk = (short)Keys.ShiftKey;
                ii[i].dwFlags = 0; // KEYDOWN(0)
                i++;
            }
            ii[i].type = (IntPtr)1; // KEYBOARD 
            ii[i].wVk = (short)wVk;
            ii[i].dwFlags = inputed ? 0x0002 : 0x0000; // KEYUP(0x0002) or KEYDOWN(0) 
            i++;
            ii[i].type = (IntPtr)1; // KEYBOARD 
            ii[i].wVk = (short)wVk;
            ii[i].dwFlags = inputed ? 0x0000 : 0x0002; // KEYDOWN(0) or KEYUP(0x0002) 
            i++;
            if (iscapslock)
            {
                ii[i].type = (IntPtr)1; // KEYBOARD 
                ii[i].wVk = (short)Keys.ShiftKey;
                ii[i].dwFlags = 2; // KEYUP 
                i++;
            }

            // Passing the first element by ref lets the native call read the following array
            // elements as one contiguous block of i inputs.
            SendInput(i, ref ii[0], Marshal.SizeOf(typeof(INPUT)));
        }


        internal KeyLock() :
            base('k')
        {
            cms = new ContextMenuStrip();
            cms.Items.Add(CapsLock = Items("Caps Lock", "Shift+CapsLock", 'c', Keys.Capital));
            cms.Items.Add(Scroll = Items("Scroll Lock", "Scroll", 's', Keys.Scroll));
            cms.Items.Add(NumLock = Items("Num Lock", "NumLock", 'n', Keys.NumLock));
            // The separator and the temporary-release item only appear when at least one key is
            // restricted. The static LockDeactivated carries its checked state over from an
            // earlier instance.
            if (Contains('c') || Contains('s') || Contains('n'))
            {
                cms.Items.Add(new ToolStripSeparator { Enabled = false });
                bool bLockDeactivated = LockDeactivated != null && LockDeactivated.Checked;
                cms.Items.Add(LockDeactivated = new ToolStripMenuItem("メニュー以外での操作制限を一時解除(&R)")
                {
                    CheckOnClick = true,
                    Checked = bLockDeactivated,
                    ToolTipText = "相性の悪いソフト(仮想端末等)の使用中などに一時解除してください。"
                });
            }
            else
                LockDeactivated = null;
            // Cleared after the menu items are built, so later instances show the live state
            // instead of re-applying saved states.
            loadSettings = false;

            // Baseline bitmask that the first Check compares against.
            rdCount = IsKeyLocked();
        }

        ContextMenuStrip cms;

        ToolStripMenuItem CapsLock;
        ToolStripMenuItem Scroll;
        ToolStripMenuItem NumLock;

        /// <summary>
        /// For a restricted key, IndexOf gives the saved setting. With loadSettings set, index 1
        /// forces the key ON and any other nonzero index forces it OFF. Index 0 just mirrors the
        /// current state.
        /// </summary>
        ToolStripMenuItem Items(string text, string ShortcutKeyDisplayString, char drive, Keys wVk)
        {
            bool bExists = Contains(drive);
            ToolStripMenuItem menuitem = new ToolStripMenuItem(text + "(&" + text.Substring(0, 1) + ")");
            menuitem.ShortcutKeyDisplayString = bExists ? "<制限中>" + ShortcutKeyDisplayString : ShortcutKeyDisplayString;
            menuitem.ToolTipText = text + "キーのロック状態を変更します。";
            if (bExists)
            {
                menuitem.ToolTipText += Environment.NewLine + "（現在、メニュー操作以外での変更を無効にしています）";
                int index = IndexOf(drive);
                if (index != 0 && loadSettings)
                {
                    bool value = index == 1;
                    Check(wVk, value);
                    menuitem.Checked = value;
                }
                else
                    menuitem.Checked = IsKeyLocked(wVk);
            }
            menuitem.Click += (sender, e) =>
            {
                SendInput(wVk);
                Refresh(sender, e);
            };
            return menuitem;
        }

        internal static volatile bool loadSettings = true;

        NotifyIcon icon;
        string ToolTipText;
        internal static volatile ToolStripMenuItem LockDeactivated = null;
        internal void NotifyIcon(NotifyIcon icon)
        {
            this.icon = icon;
            ToolTipText = icon.Text;
            Replace();
            Program.KeyLock.Visible = true;
            Program.KeyLock.DropDown = cms;
            // Keeps the menu open after an item is clicked, so several keys can be toggled in one
            // visit.
            cms.Closing += (sender, e) => e.Cancel = e.CloseReason == ToolStripDropDownCloseReason.ItemClicked;
            cms.Opening += Refresh;
            cms.KeyDown += Refresh;
            cms.KeyUp += Refresh;
        }

        void Refresh(object sender, EventArgs e)
        {
            CapsLock.Checked = IsKeyLocked(Keys.Capital);
            NumLock.Checked = IsKeyLocked(Keys.NumLock);
            Scroll.Checked = IsKeyLocked(Keys.Scroll);
        }

        void Replace()
        {
            // Replaces Name inside the original tooltip with the states, e.g. "Caps:ON, ScrLk:off,
            // NumLk:off".
            if (icon != null)
                icon.Text = ToolTipText.Replace(Name, "Caps:" + (IsKeyLocked(Keys.Capital) ? "ON" : "off") + ", ScrLk:" + (IsKeyLocked(Keys.Scroll) ? "ON" : "off") + ", NumLk:" + (IsKeyLocked(Keys.NumLock) ? "ON" : "off"));
        }

        public override void Dispose()
        {
            // Hides the KeyLock menu entry and detaches the drop-down before disposing it, so no
            // disposed menu stays attached.
            Program.KeyLock.Visible = false;
            Program.KeyLock.DropDown = null;
            cms.Dispose();
        }

        internal override int Check(int tick)
        {
            // Example: Caps on and Num on give 1+2 = 3; if the previous value was 1, Num Lock has
            // changed.
            int rdCount = IsKeyLocked();
            if (rdCount != this.rdCount)
            {
                this.rdCount = rdCount;
                if (LockDeactivated != null)
                    Program.cms.Invoke((MethodInvoker)delegate
                    {
                        // Enforcement is skipped while the menu is open or while the temporary
                        // release is checked. The non-short-circuit | makes all three keys get
                        // enforced, not just the first mismatch.
                        if (!cms.Visible && !LockDeactivated.Checked)
                            if ((Contains('n') && Check(Keys.NumLock, NumLock.Checked)) | (Contains('s') && Check(Keys.Scroll, Scroll.Checked)) | (Contains('c') && Check(Keys.Capital, CapsLock.Checked)))
                                this.rdCount = int.MinValue;
                    });
                Replace();
            }
            return rdCount;
        }

        /// <summary>
        /// Bitmask with Caps = 1, Num = 2 and Scroll = 4, e.g. Num and Scroll on gives 6.
        /// </summary>
        int IsKeyLocked()
        {
            int rdCount = 0;
            if (IsKeyLocked(Keys.Capital))
                rdCount++;
            if (IsKeyLocked(Keys.NumLock))
                rdCount += 2;
            if (IsKeyLocked(Keys.Scroll))
                rdCount += 4;
            return rdCount;
        }

        static bool IsKeyLocked(Keys wVk)
        {
            return ((GetKeyState((int)wVk) & 0x0001/*toggled state*/) != 0);
        }

        /// <summary>
        /// Returns false when no input was needed. Otherwise it re-reads the state after sending
        /// and again after DoEvents. As a last resort, it brings the Program.cms window to the
        /// foreground and sends again, restoring the previous window unless the menu is visible.
        /// This returns true even if the new state is unconfirmed.
        /// </summary>
        bool Check(Keys wVk, bool value)
        {
            if (IsKeyLocked(wVk) == value) return false;
            SendInput(wVk);
            if (IsKeyLocked(wVk) == value) return true;
            Application.DoEvents();
            if (IsKeyLocked(wVk) == value) return true;

            IntPtr oldHWND = Program.GetForegroundWindow();
            Program.SetForegroundWindow(Program.cms.Handle);
            SendInput(wVk);
            if (!Program.cms.Visible) Program.SetForegroundWindow(oldHWND);
            return true;
        }
    }
}
