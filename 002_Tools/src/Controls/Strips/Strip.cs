/*
 * Gives the strip controls a shared renderer that paints a plain background and picks a border per
 * strip type: a bottom line for the menu strip and a top line for the status strip. The tool strip
 * gets no border, and any other strip falls back to system drawing. Each custom strip installs its
 * own renderer instance in its constructor.
 */
using System.Windows.Forms;
using System.Drawing;

namespace MELSALIO.RSS.Controls.Strips
{
	#region ms-visual
	public class ToolStripFlatRenderer : System.Windows.Forms.ToolStripSystemRenderer
	{
		protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
		{
			// Exact type comparisons, so a subclass of one of these strips falls through to the
			// base border.
			if(e.ToolStrip.GetType() == typeof(MenuStripCustom)) {
				e.Graphics.DrawLine(System.Drawing.SystemPens.ButtonShadow, e.AffectedBounds.Left, e.AffectedBounds.Bottom - 1, e.AffectedBounds.Right, e.AffectedBounds.Bottom - 1);
			}
			else if(e.ToolStrip.GetType() == typeof(StatusStripCustom)) {
				e.Graphics.DrawLine(System.Drawing.SystemPens.ButtonShadow, e.AffectedBounds.Left, e.AffectedBounds.Top, e.AffectedBounds.Right, e.AffectedBounds.Top);
			} 
			else if(e.ToolStrip.GetType() == typeof(ToolStripCustom)) {
            }
			else {
				base.OnRenderToolStripBorder(e);
			}
		}

		protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
		{
			// Every strip using this renderer, the context menu included, is filled with its
			// BackColor.
			e.Graphics.Clear(e.BackColor);
		}
	}



    public class ToolStripCustom : ToolStrip
    {
		public ToolStripCustom()
		{
			this.Renderer = new ToolStripFlatRenderer();
		}
	}

	public class MenuStripCustom : MenuStrip
	{
		public MenuStripCustom()
		{
			this.Renderer = new ToolStripFlatRenderer();
		}
	}

	public class ContextMenuStripCustom : ContextMenuStrip
	{
		public ContextMenuStripCustom()
		{
			this.Renderer = new ToolStripFlatRenderer();
		}
		public ContextMenuStripCustom(System.ComponentModel.IContainer oContainer)
			: base(oContainer)
		{
			this.Renderer = new ToolStripFlatRenderer();
		}
	}

	public class StatusStripCustom : StatusStrip
	{
		public StatusStripCustom()
		{
			this.Renderer = new ToolStripFlatRenderer();
		}
	}
	#endregion
}
