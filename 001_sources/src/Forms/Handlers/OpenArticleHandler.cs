using MELSALIO.RSS.Classes.IO;

namespace MELSALIO.RSS.Forms.Handlers
{
	/// <summary>
	/// Delegate type for callbacks that are given the Item to open.
	/// </summary>
	public delegate void OpenArticleHandler(Item oItem);
}
