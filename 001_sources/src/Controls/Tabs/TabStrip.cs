using System.Drawing;
using System.Windows.Forms;

namespace MELSALIO.RSS.Controls.Tabs
{
	/// <summary>
	/// Row of tabs over the views: the selected tab shows checked
	/// </summary>
	public class TabStrip : ToolStrip
	{
		private TabStripButton m_oSelectedTab = null;

		public TabStripButton SelectedTab
		{
			get { return m_oSelectedTab; }
			set
			{
				m_oSelectedTab = value;
				foreach (ToolStripItem oItem in this.Items)
				{
					if (oItem is TabStripButton)
						((TabStripButton)oItem).Checked = (oItem == value);
				}
			}
		}

		public bool FlipButtons { get; set; }

		public bool UseVisualStyles { get; set; }

		public ToolStripRenderMode RenderStyle { get; set; }
	}

	/// <summary>
	/// One tab of a TabStrip
	/// </summary>
	public class TabStripButton : ToolStripButton
	{
		public TabStripButton()
		{
		}

		public TabStripButton(Image oImage) : base(oImage)
		{
		}
	}
}
