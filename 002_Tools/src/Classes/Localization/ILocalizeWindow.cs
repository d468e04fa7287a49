using System.Windows.Forms;

namespace MELSALIO.RSS.Classes.Localization
{
	#region ILocalizeWindow
	/// <summary>
	/// ILocalizeWindow
	/// </summary>
	public interface ILocalizeWindow
	{
		/// <summary>
		/// OnLocalize
		/// </summary>
		void OnLocalize();
	}
	#endregion
}
