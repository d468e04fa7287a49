/*
 * Split container that moves focus to the first panel after each mouse release; the other mouse
 * overrides only call the base class.
 */
using System.Windows.Forms;

namespace MELSALIO.RSS.Controls
{
	/// <summary>
	/// Summary description for SplitContainer.
	/// </summary>
	public class SplitContainer : System.Windows.Forms.SplitContainer
	{
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
		}
		
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);
			this.Panel1.Focus();
		}
	}
}
