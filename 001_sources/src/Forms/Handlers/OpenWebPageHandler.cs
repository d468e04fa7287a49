namespace MELSALIO.RSS.Forms.Handlers
{
	/// <summary>
	/// Delegate type for callbacks that are given a URL string to open.
	/// </summary>
	public delegate void OpenWebPageHandler(string strUrl);
}
