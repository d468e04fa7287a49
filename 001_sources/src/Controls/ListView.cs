/*
 * A list view with reduced flicker that remembers its last selected index, and selects that index
 * again when a mouse click leaves nothing selected.
 */
using System;
using System.Windows.Forms;

namespace MELSALIO.RSS.Controls
{
	public class ListView : System.Windows.Forms.ListView
	{
		public ListView()
		{
			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			this.SetStyle( ControlStyles.OptimizedDoubleBuffer, true );
		}

		#region Events
		protected override void OnSelectedIndexChanged( EventArgs e )
		{
			if( SelectedIndices.Count > 0 )
			{
				m_nSelectedIndex = SelectedIndices[0];
			}
			base.OnSelectedIndexChanged( e );
		}
		protected override void OnMouseUp( MouseEventArgs e )
		{
			base.OnMouseUp( e );
			if( SelectedIndices.Count < 1 )
			{
				// The index is clamped into [0, Count-1]. With 7 items a stored 9 becomes 6; with
				// no items it becomes -1 and nothing is added.
				if( m_nSelectedIndex < 0 )
				{
					m_nSelectedIndex = 0;
				}
				if( m_nSelectedIndex >= Items.Count )
				{
					m_nSelectedIndex = Items.Count - 1;
				}
				if( m_nSelectedIndex >= 0 )
				{
					SelectedIndices.Add( m_nSelectedIndex );
				}
			}
		}
		#endregion

		private int m_nSelectedIndex = 0;
	}
}
