/*
 * Polls the mouse every 100 ms and gives keyboard focus to the wrapped control when the cursor
 * moves into its screen area. Focus is set once per entry, only while a form of the application is
 * active, and the timer never starts for a null control.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace MELSALIO.RSS.Controls
{
	public class AutoFocusControl : Timer
	{
		private Control m_oControl = null;
		private Point m_oCursorPrev = new Point();
		private bool m_bWasFocused = false;

		public AutoFocusControl(Control oControl)
		{
			if (DesignMode) return;

			m_oControl = oControl;
			if (m_oControl == null) return;

			Interval = 100;
			Enabled = true;
		}

		protected override void OnTick(EventArgs e)
		{
			base.OnTick(e);
			if (m_oCursorPrev == Cursor.Position) return;
			if (Form.ActiveForm == null) return;

			m_oCursorPrev = Cursor.Position;
			bool bFocused = m_oControl.RectangleToScreen(m_oControl.ClientRectangle).Contains(m_oCursorPrev);

			if (bFocused == m_bWasFocused) return;
			m_bWasFocused = bFocused;

			if (bFocused)
				m_oControl.Focus();
		}
	}
}
