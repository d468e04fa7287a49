/*
 * Declares a single OnLocalize callback for windows to implement.
 */
namespace MELSALIO.RSS.Classes.Localization
{
	public interface ILocalizeWindow
	{
		void OnLocalize();
	}
}
