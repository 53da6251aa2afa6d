/*
 * Turns item tooltips off when a mouse-leave fires while the pointer is still inside the visible
 * menu, and turns them back on whenever the menu opens.
 */
using System;
using System.ComponentModel;

namespace DLW {
	internal class ContextMenuStrip : System.Windows.Forms.ContextMenuStrip{
		private bool blinking;
		protected override void OnMouseLeave(EventArgs e) {
			base.OnMouseLeave(e);
			blinking = Visible && ClientRectangle.Contains(
				PointToClient(System.Windows.Forms.Control.MousePosition));
			ShowItemToolTips = !blinking;
		}
		protected override void OnOpening(CancelEventArgs e) {
			base.OnOpening(e);
			ShowItemToolTips = true;
		}
	}
}
