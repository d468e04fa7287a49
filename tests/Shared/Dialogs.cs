using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// The programs keep their state in statics (Options.Main, Localizer.Main): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RssTools.Tests
{
	/// <summary>
	/// Finds controls and menu items by name, and answers the modal dialogs a click opens.
	/// </summary>
	static class Ui
	{
		public static T Find<T>(Control oRoot, string strName) where T : Control
		{
			return (T)oRoot.Controls.Find(strName, true).Single();
		}

		public static ToolStripMenuItem Menu(Form oForm, params string[] arrNames)
		{
			MenuStrip oMenu = oForm.MainMenuStrip ?? oForm.Controls.OfType<MenuStrip>().Single();
			ToolStripItem oItem = oMenu.Items[arrNames[0]];
			foreach (string strName in arrNames.Skip(1))
				oItem = ((ToolStripMenuItem)oItem).DropDownItems[strName];
			return (ToolStripMenuItem)oItem;
		}

		/// <summary>
		/// Runs oClick; the modal forms that open meanwhile are handed to arrAnswers in turn, one each.
		/// Returns the type name of the first, or null when none opened.
		/// </summary>
		public static string Answer(Action oClick, params Action<Form>[] arrAnswers)
		{
			string strAnswered = null;
			var lstSeen = Application.OpenForms.Cast<Form>().ToList();
			int nAnswered = 0;
			Timer oTimer = new Timer();
			oTimer.Interval = 50;
			oTimer.Tick += delegate
			{
				Form oDialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && !lstSeen.Contains(f));
				if (oDialog == null) return;
				lstSeen.Add(oDialog);
				if (++nAnswered == arrAnswers.Length) oTimer.Stop();
				strAnswered = strAnswered ?? oDialog.GetType().Name;
				arrAnswers[nAnswered - 1](oDialog);
			};
			oTimer.Start();
			try { oClick(); }
			finally { oTimer.Dispose(); }
			return strAnswered;
		}

		/// <summary>Lets the program run (timers, downloads) until oDone holds, for 20 seconds at most.</summary>
		public static bool WaitFor(Func<bool> oDone)
		{
			System.Diagnostics.Stopwatch oWatch = System.Diagnostics.Stopwatch.StartNew();
			while (!oDone() && oWatch.Elapsed.TotalSeconds < 20)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
			return oDone();
		}

		/// <summary>Clicks the button of a dialog (a message box too) that carries the given text.</summary>
		public static void Press(Form oDialog, string strText)
		{
			All(oDialog).OfType<Button>()
				.First(b => b.Text.Replace("&", "") == strText).PerformClick();
		}

		/// <summary>Types a path into a file dialog and accepts it.</summary>
		public static void ChooseFile(Form oDialog, string strPath)
		{
			All(oDialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = strPath;
			((Button)oDialog.AcceptButton).PerformClick();
		}

		private static System.Collections.Generic.IEnumerable<Control> All(Control oRoot)
		{
			foreach (Control oChild in oRoot.Controls)
			{
				yield return oChild;
				foreach (Control oSub in All(oChild)) yield return oSub;
			}
		}
	}
}
