/*
 * Starts the reader. It reads options from the executable path plus ".Options", registers the
 * language presets and runs the main form until that form closes. It then saves the options to the
 * same path. Any exception shows an error box instead.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MELSALIO.RSS.Classes.Localization;

namespace MELSALIO.RSS.Applications
{
	static class ReadRSS
	{
		[STAThread]
		static void Main( string[] arrParams )
		{
			try
			{
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault( false );
				Classes.Options.Main.FromXmlFile( Application.ExecutablePath + ".Options" );
				LoadLanguages();
				Application.Run( new Forms.FormReadRSS() );
				Classes.Options.Main.ToXmlFile( Application.ExecutablePath + ".Options" );
			}
			catch( Exception e )
			{
				MessageBox.Show(
					"Application Error: " + e.Message,
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		private static void LoadLanguages()
		{
			// Errors are ignored, so startup continues without languages.
			try
			{
				List<string> lstPresets = Classes.Common.GetPresetFiles( "*.Language" );
				Localizer.Main.Add( lstPresets );
				Localizer.Main.CurrentLanguage = Classes.Options.Main.Language;
			}
			catch
			{
			}
		}
	}
}
