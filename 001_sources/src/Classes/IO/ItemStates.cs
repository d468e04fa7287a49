namespace MELSALIO.RSS.Classes.IO
{
	/// <summary>
	/// Invisible is 0, followed by VisibleRead and VisibleUnread.
	/// </summary>
	public enum ItemStates { Invisible = 0, VisibleRead, VisibleUnread };
}
