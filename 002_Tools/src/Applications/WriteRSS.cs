/*
 * Starts the RSS writer: it loads options from a file named after the executable, loads language
 * files, and runs the main form until it closes. It then saves the options back to the same file.
 * Any exception ends in an error box, so if loading the options fails the form never opens and
 * nothing is saved.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using MELSALIO.RSS.Classes;
using MELSALIO.RSS.Forms;
using MELSALIO.RSS.Classes.Localization;

namespace MELSALIO.RSS.Applications
{
	static class WriteRSS
	{
		/// <summary>
		/// Главная точка входа для приложения.
		/// </summary>
		[STAThread]
		static void Main(string[] arrParams)
		{
			try
			{
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);

				Options.Main.FromXmlFile(Application.ExecutablePath + ".Options");

				// Language errors are swallowed here, so a missing or broken language file still
				// lets the application start with its built-in texts.
				LoadLanguages();

				Application.Run(new FormWriteRSS());

				Options.Main.ToXmlFile(Application.ExecutablePath + ".Options");
			}
			catch (Exception e)
			{
				MessageBox.Show("Application Error: " + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private static void LoadLanguages()
		{
			try
			{
				List<string> arrFiles = Common.GetPresetFiles("*.Language");
				Localizer.Main.Add(arrFiles);

				Localizer.Main.CurrentLanguage = Options.Main.Language;
			}
			catch
			{
				// Do nothing
			}
		}
	}
}
