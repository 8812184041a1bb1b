/*
 * Runs the designer as a single instance. If another process with the same executable name is
 * running, it shows a warning and stops; otherwise a loading form is shown, and on OK its results
 * are copied into public static fields before the designer window runs.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;
using Mitanor.Controls.Toolbox;
using Mitanor.MelnoRen;
using Mitanor.MelnoRen.Ressources;
using Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms;
using Mitanor.MelnoRen.PaseoWrappers;
using Mitanor.MelnoRen.SettingsObjects;

namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner {
	static class Program {
		/// <summary>
		/// These fields are set only in Main after the loading dialog returns OK; until then they
		/// stay null.
		/// </summary>
		public static PaseoClipboard DesignerClipBoard;
		public static DesignAssemblyManager WrappersManager;
		public static Profile ConnectedProfile;
		public static ProfileManager AllProfiles;
		public static Preferences DesignerPreferences;
		
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() {
			Application.EnableVisualStyles();
			Application.DoEvents();
			// The list includes this process, so more than one match means another copy is
			// running.
			Process[] othersInstances = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(Application.ExecutablePath));
			PaseoRessourcesManager RM;
			if (othersInstances.Length > 1) {
				RM = new PaseoRessourcesManager ();
				MessageBox.Show (string.Format(RM.GetRessource ("ScenarioDesigner.Messages.AlreadyExecuting"), Application.ProductName), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			} else {
				frmLoading LoadForm = new frmLoading ();
				// A null LoadedUsers skips the dialog, and Main ends without showing any window.
				if (LoadForm.LoadedUsers != null) {
					DialogResult Result = LoadForm.ShowDialog();
					// Any result other than OK ends Main without starting the designer.
					if (Result == DialogResult.OK) {
						DesignerClipBoard = new PaseoClipboard ();
						WrappersManager = LoadForm.WrappersManager;
						ConnectedProfile = LoadForm.ConnectedProfile;
						AllProfiles = LoadForm.LoadedUsers;
						// The preferences are read from the chosen profile while the loading form
						// is still alive, before Close and Dispose.
						DesignerPreferences = LoadForm.ConnectedProfile.GetPreferences();
						LoadForm.Close();
						LoadForm.Dispose();
						Application.Run(new frmDesigner());
					}
				}
			}
		}
	}
}
