/*
 * Manages the scenario sheets hosted as MDI children of the designer, along with execution monitor
 * sheets, panel layout, full screen mode, preferences and localized captions. File paths from the
 * open dialog, the scenario list dialog or a recent-file command all go through
 * OpenScenarioSheets. That method deserializes each path into a PaseoCommand, skips scenarios
 * already open, and hands the rest to LoadScenarioSheet, which builds the sheet with
 * NewScenarioSheet. Shared state includes activeScenarioSheet, scenarioList,
 * LastAccessedDirectory, lastSize and executionMgr.Monitors keyed by job ID. RefreshSmallFlow
 * redraws the navigation thumbnail from whichever sheet is active. Loops over MdiChildren cast
 * each child to frmScenarioView, so they expect no other MDI form type.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Dock;
using Lassalle.Flow;
using Mitanor.Controls.AddFlow;
using Mitanor.Controls.Toolbox;
using Mitanor.MelnoRen;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.RegistryOps;
using Mitanor.MelnoRen.SettingsObjects;
using Mitanor.MelnoRen.ToolBox;
using System.ComponentModel;
using File = System.IO.File;

namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms
{
    public partial class frmDesigner : Form
    {
        #region Initialisation Components

        /// <summary>
        /// Sets every visible caption from resMgr keys, including dock panels, command bars, menus
        /// and the Janus built-in texts. Some keys are shared: Delete and DeleteAll serve both link
        /// and task menus, and Windows serves both mnuWindows and mnuWindows1.
        /// </summary>
        private void InitializeText()
        {
            Text = Application.ProductName;

            // Docks
            this.uiPanelSpecialNodes.Text = resMgr.GetRessource("ScenarioDesigner.Dock.SpecialNodes");
            this.uiPanelExecutions.Text = resMgr.GetRessource("ScenarioDesigner.Dock.Executions");
            this.uiPanelGroupCategories.Text = resMgr.GetRessource("ScenarioDesigner.Dock.Wrappers");
            this.uiPanelInfos.Text = resMgr.GetRessource("ScenarioDesigner.Dock.Infos");
            this.uiPanelNavigation.Text = resMgr.GetRessource("ScenarioDesigner.Dock.Navigation");
            this.uiPanelProperties.Text = resMgr.GetRessource("ScenarioDesigner.Dock.Properties");
            this.uiPanelSequences.Text = resMgr.GetRessource("ScenarioDesigner.Dock.Sequences");
            this.uiPanelVariables.Text = resMgr.GetRessource("ScenarioDesigner.Dock.Variables");

            // Status Bar
            this.uiSBar.Panels["treatmentsCount"].Text = string.Empty;

            // Command Bars
            this.jcbStandard.Text = resMgr.GetRessource("ScenarioDesigner.Menus.CommandBarStandard");
            this.jcbMenu.Text = resMgr.GetRessource("ScenarioDesigner.Menus.CommandBarMenu");
            this.jcbPanels.Text = resMgr.GetRessource("ScenarioDesigner.Menus.CommandBarPanels");

            // Panels
            this.chMessage.Text = resMgr.GetRessource("ScenarioDesigner.Info.Description");

            // Group
            this.btbSequences.Text = resMgr.GetRessource("ScenarioDesigner.Dock.Sequences");

            // Menus
            this.mnuAbout.Text = resMgr.GetRessource("ScenarioDesigner.Menus.About");
            this.mnuCallExecutionMonitor.Text = resMgr.GetRessource("ScenarioDesigner.ExecutionMonitor");
            this.mnuClose.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Close");
            this.mnuCloseAll.Text = resMgr.GetRessource("ScenarioDesigner.Menus.CloseAll");
            this.mnuCloseAllExceptThis.Text = resMgr.GetRessource("ScenarioDesigner.Menus.CloseAllExceptThis");
            this.mnuCustomize.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Customize");
            this.mnuDefaultPanelLayout.Text = resMgr.GetRessource("ScenarioDesigner.Menus.DefaultPanelLayout");
            this.mnuDisplay.Text = resMgr.GetRessource("ScenarioDesigner.Menus.View");
            this.mnuEdit.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Edit");
            this.mnuExit.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Exit");
            this.mnuFile.Text = resMgr.GetRessource("ScenarioDesigner.Menus.File");
            this.mnuFullScreen.Text = resMgr.GetRessource("ScenarioDesigner.Menus.FullScreen");
            this.mnuGenerateDoc.Text = resMgr.GetRessource("ScenarioDesigner.Menus.GenerateDocumentation");
            this.mnuHelp.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Help");
            this.mnuHelpDocument.Text = resMgr.GetRessource("ScenarioDesigner.Menus.HelpDocument");
            this.mnuImport.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Import");
            this.mnuMRUFiles.Text = resMgr.GetRessource("ScenarioDesigner.Menus.RecentFiles");
            this.mnuMRUNone.Text = resMgr.GetRessource("ScenarioDesigner.Info.None");
            this.mnuNew.Text = resMgr.GetRessource("ScenarioDesigner.Menus.New");
            this.mnuOpen.Text = resMgr.GetRessource("ScenarioDesigner.OpenScenario.Title");
            this.mnuOpenContainingFolder.Text = resMgr.GetRessource("ScenarioDesigner.Menus.OpenContainingFolder");
            this.mnuPanels.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Panels");
            this.mnuPanelsCloseAll.Text = resMgr.GetRessource("ScenarioDesigner.Menus.PanelsCloseAll");
            this.mnuPanelsOpenAll.Text = resMgr.GetRessource("ScenarioDesigner.Menus.PanelsOpenAll");
            this.mnuParameters.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Parameters");
            this.mnuPrint.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Print");
            this.mnuProperties.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Properties");
            this.mnuPreferences.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Preferences");
            this.mnuRedo.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Redo");
            this.mnuRename.Text = resMgr.GetRessource("ScenarioDesigner.Menus.RenameScenario");
            this.mnuSave.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Save");
            this.mnuSaveAll.Text = resMgr.GetRessource("ScenarioDesigner.Menus.SaveAll");
            this.mnuSaveAs.Text = resMgr.GetRessource("ScenarioDesigner.Menus.SaveAs");
            this.mnuScenario.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Scenario");
            this.mnuSelectAll.Text = resMgr.GetRessource("ScenarioDesigner.Menus.SelectAll");
            this.mnuNewLink.Text = resMgr.GetRessource("ScenarioDesigner.Menus.NewLink");
            this.mnuEditLink.Text = resMgr.GetRessource("ScenarioDesigner.Modify"); 
            this.mnuDeleteLink.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Delete");
            this.mnuLockLink.Text = resMgr.GetRessource("ScenarioDesigner.Menus.LockLink");
            this.mnuDeleteAllLinks.Text = resMgr.GetRessource("ScenarioDesigner.Menus.DeleteAll");
            this.mnuShowCategories.Text = resMgr.GetRessource("ScenarioDesigner.Menus.ShowCategories");
            this.mnuShowSpecialNodes.Text = resMgr.GetRessource("ScenarioDesigner.Menus.ShowSpecialNodes");
            this.mnuShowExecutions.Text = resMgr.GetRessource("ScenarioDesigner.Menus.ShowExecutions");
            this.mnuShowInfos.Text = resMgr.GetRessource("ScenarioDesigner.Menus.ShowInfos");
            this.mnuShowNavigation.Text = resMgr.GetRessource("ScenarioDesigner.Menus.ShowNavigation");
            this.mnuShowProperties.Text = resMgr.GetRessource("ScenarioDesigner.Menus.ShowProperties");
            this.mnuShowSequences.Text = resMgr.GetRessource("ScenarioDesigner.Menus.ShowSequences");
            this.mnuShowVariables.Text = resMgr.GetRessource("ScenarioDesigner.Menus.ShowVariables");
            this.mnuTaskDelete.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Delete");
            this.mnuTaskDeleteAll.Text = resMgr.GetRessource("ScenarioDesigner.Menus.DeleteAll");
            this.mnuToolBars.Text = resMgr.GetRessource("ScenarioDesigner.Menus.ToolBars");
            this.mnuTools.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Tools");
            this.mnuUndo.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Undo");
            this.mnuUserAccounts.Text = resMgr.GetRessource("ScenarioDesigner.Menus.UserAccounts");
            this.mnuWindows.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Windows");
            this.mnuWindows1.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Windows");
            // Built-in texts
            uiCommandMgr.BuiltInTexts[CommandsBuiltInText.CustomizeDialog] = resMgr.GetRessource("ScenarioDesigner.Menus.Customize");

            // Built-in texts Panels
            uiPanelMgr.BuiltInTexts[PanelsBuiltInText.ContextMenuAutoHide] = resMgr.GetRessource("ScenarioDesigner.Menus.AutoHide");
            // The ampersand marks an access key in menu text. It is removed here because a tooltip
            // or panel context menu would otherwise show it literally, so "&Close" becomes
            // "Close".
            uiPanelMgr.BuiltInTexts[PanelsBuiltInText.ContextMenuClose] = resMgr.GetRessource("ScenarioDesigner.Menus.Close").Replace("&", string.Empty);
            uiPanelMgr.BuiltInTexts[PanelsBuiltInText.ToolTipClose] = resMgr.GetRessource("ScenarioDesigner.Menus.Close").Replace("&", string.Empty);
            uiPanelMgr.BuiltInTexts[PanelsBuiltInText.ToolTipShowMoreButtons] = resMgr.GetRessource("ScenarioDesigner.Menus.ShowMoreButtons");
            uiPanelMgr.BuiltInTexts[PanelsBuiltInText.ToolTipShowFewerButtons] = resMgr.GetRessource("ScenarioDesigner.Menus.ShowFewerButtons");
            uiPanelMgr.BuiltInTexts[PanelsBuiltInText.ContextMenuAddOrRemoveButtons] = resMgr.GetRessource("ScenarioDesigner.Menus.AddOrRemoveButtons");

            // Status Bar
            uiSBar.Panels["connectedProfile"].Text = string.Format(resMgr.GetRessource("ScenarioDesigner.Info.ConnectedUser"), Program.ConnectedProfile.ToString());
            

            // Update Tooltips of commandBar ToolBox
            ControlTools.PopulateCommandManagerToolTipText(uiCommandMgr);
        }

        /// <summary>
        /// Compares Scenario.ID against each MDI child in a linear scan and returns at the first
        /// match. Sheets from NewScenarioExecutionSheet are not given an MdiParent here, so they
        /// are not counted. OpenScenarioSheets relies on this check to refuse opening the same
        /// scenario twice.
        /// </summary>
        private bool IsScenarioAlreadyOpened(string scenarioID)
        {
            foreach (Form child in MdiChildren)
            {
                // A direct cast, so an MDI child of any other form type would throw
                // InvalidCastException rather than be skipped.
                frmScenarioView scenarioView = (frmScenarioView)child;
                if (scenarioView.ScenarioCommand.Scenario.ID == scenarioID)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Reads the embedded CategoriesImages resource once and builds two icon lists from it, one
        /// at 16 pixels and one at 32 pixels, stored in ilCategoriesSmall and ilCategoriesLarge.
        /// </summary>
        private void LoadCategoriesImages()
        {
            ResourceManager res = new ResourceManager("Mitanor.MelnoRen.Resources.CategoriesImages", Assembly.GetExecutingAssembly());

            ilCategoriesSmall = IconsToolbox.LoadIcones(res, 16);
            ilCategoriesLarge = IconsToolbox.LoadIcones(res, 32);
        }

        /// <summary>
        /// Each subdirectory of the execution backup path is treated as one execution folder. Only
        /// *.xml files directly inside it become list items, because GetFiles is not recursive, and
        /// files in the backup root are ignored. If the backup path does not exist, GetDirectories
        /// throws DirectoryNotFoundException, which is not caught here.
        /// </summary>
        private void LoadExecutionBackupFiles()
        {
            DirectoryInfo dirInfo = new DirectoryInfo(Preferences.GetExecutionBackupPath());

            foreach (DirectoryInfo dir in dirInfo.GetDirectories())
            {
                FileInfo[] xmlFiles = dir.GetFiles("*.xml");
                if (xmlFiles.Length == 0)
                {
                    // A folder with no XML file is deleted recursively, along with any other files
                    // it holds, so empty backups do not pile up.
                    dir.Delete(true);
                    continue;
                }

                for (int j = 0; j < xmlFiles.Length; j++)
                {
                    FileInfo file = xmlFiles[j];
                    AddExecutionItem(file);

                }
            }

            // Calls the column-click handler directly with the date column index so the list is
            // sorted the same way a user click on that header would sort it.
            lvExecutions_ColumnClick(this, new ColumnClickEventArgs(chDate.Index));
        }

        /// <summary>
        /// Fills scenarioList from the scenario info file. After this call scenarioList is never
        /// null: a missing file, a null result or an exception each leave an empty
        /// ScenarioInfoFile.
        /// </summary>
        private void LoadImportedScenario()
        {
            string docPath = ScenarioInfoFile.GetScenarioInfoFilePath();
            if (File.Exists(docPath))
            {
                try
                {
                    scenarioList = SerializationTools.DeserializeScenarioInfoFile(docPath);
                    // A null result from a file that exists shows a warning and then falls back to
                    // an empty list, as a missing file does.
                    if (scenarioList == null)
                    {
                        MessageBox.Show(this.resMgr.GetRessource("ScenarioDesigner.ScenarioInfoFileCorrupted"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        scenarioList = new ScenarioInfoFile();
                    }

                }
                catch (Exception e)
                {
                    // The deserialize call assigns scenarioList only on success, so if it throws,
                    // any list loaded earlier is kept and a new one is created only when none
                    // exists.
                    MessageBox.Show(e.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (scenarioList == null)
                        scenarioList = new ScenarioInfoFile();
                }
            }
            else
                scenarioList = new ScenarioInfoFile();
        }

        /// <summary>
        /// Wraps sheet creation and loading in BeginUpdate/EndUpdate on the navigation control to
        /// suppress its redraws meanwhile. NewScenarioSheet is called with activateSheet true and
        /// showForm false, so the new sheet is already activeScenarioSheet when LoadScenario runs,
        /// and this method never calls Show itself.
        /// </summary>
        private void LoadScenarioSheet(string cmdFilePath, PaseoCommand cmd)
        {
            string scenarioName = cmd.Scenario.Name;
            string scenarioId = cmd.Scenario.ID;

            paseoSmallFlow1.BeginUpdate();

            frmScenarioView scenarioView = NewScenarioSheet(false, true, false);
            scenarioView.LoadScenario(cmdFilePath, cmd);

            paseoSmallFlow1.EndUpdate();

            // Runs after EndUpdate so the thumbnail is drawn once from the newly active sheet.
            RefreshSmallFlow();
        }

        /// <summary>
        /// Creates an execution monitor sheet and registers it in executionMgr.Monitors under the
        /// command's JobID before loading and showing it. If that JobID is already registered, the
        /// new view is neither loaded, shown nor registered, but it is still returned to the
        /// caller.
        /// </summary>
        private frmScenarioView LoadScenarioExecutionSheet(string cmdFilePath, PaseoCommand cmd, bool isExecutionBackup)
        {
            string scenarioName = cmd.Scenario.Name;
            string scenarioId = cmd.Scenario.ID;

            frmScenarioView scenarioView = NewScenarioExecutionSheet();
            if ((scenarioView != null) && (!this.executionMgr.Monitors.ContainsKey(cmd.Header.JobID)))
            {
                this.executionMgr.Monitors.Add(cmd.Header.JobID, scenarioView);
                // Set before LoadScenario is called on the same view.
                scenarioView.IsExecutionBackup = isExecutionBackup;
                scenarioView.LoadScenario(cmdFilePath, cmd);
                scenarioView.Show();
                // Cleared after loading so that filling the view from the file does not count as
                // an unsaved edit.
                scenarioView.IsModified = false;
                this.DebugInformation(cmd.Header.JobID + " ajouté dans this.executionMgr.Monitors");
                Application.DoEvents();
            }
            return scenarioView;
           
        }

        /// <summary>
        /// Converts a fraction into a percentage for openProgressBar. The cast truncates, so 0.257
        /// gives 25, and values above 1 are capped, so 1.2 gives 120 and then 100. Negative values
        /// are not clamped, and ProgressBar.Value throws ArgumentOutOfRangeException below its
        /// Minimum.
        /// </summary>
        private void LoadingProgess(decimal progressValue)
        {
            int val = (int)(progressValue * 100);
            if (val > 100)
                val = 100;
            openProgressBar.Value = val;
            this.DebugInformation(string.Format("{0} : {1}%", "LoadingProgess", val));
        }

        /// <summary>
        /// Entering full screen hides every Menu-type command bar and saves the window size and the
        /// panel layout under the "beforeFullScreen" key. It then closes all panels, disables the
        /// minimize and maximize boxes and maximizes the form. Leaving reverses this and reloads
        /// that same saved layout, so the two calls must come in enter-then-leave order for the
        /// restore to find it.
        /// </summary>
        private void ManageFullScreen(bool fullScreen)
        {
            foreach (UICommandBar bar in this.uiCommandMgr.CommandBars)
            {
                if (bar.CommandBarType == CommandBarType.Menu)
                {
                    bar.Visible = !fullScreen;
                }
            }

            if (fullScreen)
            {
                lastSize = this.Size;
                ControlTools.SaveLayout(this, uiPanelMgr, Program.ConnectedProfile, "beforeFullScreen");
                SetAllPanelsClosedValue(true);

                lastWindowState = this.WindowState;
                this.MinimizeBox = false;
                this.MaximizeBox = false;
                this.WindowState = FormWindowState.Maximized;

                // mnuFullScreen in jcbMenu is visible only while full screen is active.
                jcbMenu.Commands["mnuFullScreen"].Visible = InheritableBoolean.True;
            }
            else
            {
                MinimizeBox = true;
                MaximizeBox = true;
                jcbMenu.Commands["mnuFullScreen"].Visible = InheritableBoolean.False;                
                this.Size = lastSize;
                // Lets the size change be processed before LoadLayout restores panels, so the
                // layout is applied to the restored window.
                Application.DoEvents();
                ControlTools.LoadLayout(this, uiPanelMgr, Program.ConnectedProfile, "beforeFullScreen", FormWindowState.Maximized);
            }
        }

        /// <summary>
        /// Builds a design-mode sheet as an MDI child of this form and connects its six events to
        /// the designer's handlers. Every design sheet is created through this overload.
        /// </summary>
        private frmScenarioView NewScenarioSheet(bool setDefaultProperties)
        {
            frmScenarioView scenarioView = new frmScenarioView(this, setDefaultProperties, ScenarioViewMode.Design);
            scenarioView.MdiParent = this;
            scenarioView.Activated += new System.EventHandler(this.scenarioView_Activated);
            scenarioView.ExecutionMonitorOpened += new ExecutionMonitorEventHandler(this.scenarioView_ExecutionMonitorOpened);
            scenarioView.ScenarioLoadingInformations += new ScenarioLoadingEventHandler(this.scenarioView_ScenarioLoadingInformations);
            scenarioView.ScenarioValidationResults += new ScenarioValidationEventHandler(this.scenarioView_ScenarioValidationResults);
            scenarioView.DisplayUniqueNodeDescription += new UniqueNodeDescriptionEventHandler(this.scenarioView_DisplayUniqueNodeDescription);
            scenarioView.FormClosed += new FormClosedEventHandler(this.scenarioView_FormClosed);
            return scenarioView;
        }

        /// <summary>
        /// The wait cursor and the timing of creation, written to debug output in seconds, surround
        /// the basic overload. activateSheet makes the sheet activeScenarioSheet and enables the
        /// Close menu; showForm decides whether Show is called here.
        /// </summary>
        private frmScenarioView NewScenarioSheet(bool setDefaultProperties, bool activateSheet, bool showForm)
        {
            this.Cursor = Cursors.WaitCursor;

            System.DateTime dtStart = System.DateTime.Now;
            frmScenarioView scenarioView = NewScenarioSheet(setDefaultProperties);
            if (activateSheet)
            {
                activeScenarioSheet = scenarioView;
                mnuClose.Enabled = Janus.Windows.UI.InheritableBoolean.True;
            }
            if (showForm)
            {
                scenarioView.Show();
            }
            System.DateTime dtEnd = System.DateTime.Now;
            System.TimeSpan ts = dtEnd - dtStart;

            this.DebugInformation(string.Format("NewScenarioSheet : {0} secondes", ts.TotalSeconds));
            Application.DoEvents();

            // The cursor is reset outside any finally block, so it is restored only when creation
            // completes without an exception.
            this.Cursor = Cursors.Default;
            return scenarioView;
        }

        /// <summary>
        /// Unlike design sheets, a monitor gets a null first constructor argument, ExecutionMonitor
        /// mode and only the ExecutionMonitorDisposed handler; no MdiParent is set here.
        /// </summary>
        private frmScenarioView NewScenarioExecutionSheet()
        {
            frmScenarioView scenarioView = new frmScenarioView(null, false, ScenarioViewMode.ExecutionMonitor);
            scenarioView.ExecutionMonitorDisposed += new ExecutionMonitorEventHandler(this.scenarioView_ExecutionMonitorDisposed);
            return scenarioView;
        }

        /// <summary>
        /// The dialog works on the result of scenarioList.Clone(). scenarioList is replaced by
        /// ResultScenarioList whenever SomethingHasChanged, even if the dialog was cancelled, while
        /// the chosen files are opened only on OK.
        /// </summary>
        private void OpenScenarioFromList()
        {
            frmOpenScenario frmOpenScenario = new frmOpenScenario((ScenarioInfoFile)this.scenarioList.Clone(), Program.ConnectedProfile, Program.AllProfiles);
            DialogResult resultDialog = frmOpenScenario.ShowDialog();
            if (frmOpenScenario.SomethingHasChanged)
                scenarioList = frmOpenScenario.ResultScenarioList;
            if (resultDialog == DialogResult.OK)
            {
                string[] scenarioFilePath = frmOpenScenario.ScenarioFilePaths;
                // The dialog is closed and pending messages are processed before loading, so the
                // dialog is gone from the screen while sheets open.
                frmOpenScenario.Close();
                Application.DoEvents();
                OpenScenarioSheets(scenarioFilePath);
            }


        }

        /// <summary>
        /// Multiselect lets one dialog return several paths, and all of them go through
        /// OpenScenarioSheets together. The dialog starts in the last folder used.
        /// </summary>
        private void OpenScenarioSheet()
        {
            OpenFileDialog dlgOpen = new OpenFileDialog();

            dlgOpen.Filter = resMgr.GetRessource("ScenarioDesigner.Filter.Scenario");
            dlgOpen.InitialDirectory = LastAccessedDirectory;
            dlgOpen.Multiselect = true;

            DialogResult resultDialog = dlgOpen.ShowDialog();
            if (resultDialog == DialogResult.OK)
            {
                OpenScenarioSheets(dlgOpen.FileNames);
            }
        }

        /// <summary>
        /// Opens each existing, non-empty path, while missing paths are skipped silently. Each file
        /// has its own try block, so one unreadable file shows an error box and the loop moves on
        /// to the next.
        /// </summary>
        private void OpenScenarioSheets(params string[] fileNames)
        {
            // The early return is required because the finally block reads fileNames[0], which
            // would throw IndexOutOfRangeException on an empty array.
            if (fileNames.Length == 0)
                return;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                foreach (string cmdFilePath in fileNames)
                {
                    if (cmdFilePath != string.Empty && File.Exists(cmdFilePath))
                    {
                        PaseoCommand paseoDeserialized = null;
                        try
                        {
                            paseoDeserialized = SerializationTools.DeserializePaseoCommand(cmdFilePath);
                            // A null deserialization result is turned into an exception carrying
                            // the CannotOpenFile message, so it reaches the same error box as
                            // other load failures.
                            if (paseoDeserialized == null)
                                throw new Exception(string.Format(resMgr.GetRessource("ScenarioDesigner.Error.CannotOpenFile"), cmdFilePath));

                            // A scenario whose ID matches an open sheet is reported by name and
                            // not loaded again.
                            if (IsScenarioAlreadyOpened(paseoDeserialized.Scenario.ID))
                            {
                                string scenarioName = paseoDeserialized.Scenario.Name;
                                MessageBox.Show(string.Format(resMgr.GetRessource("ScenarioDesigner.Info.ScenarioAlreadyOpened"), scenarioName), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                LoadScenarioSheet(cmdFilePath, paseoDeserialized);
                                Application.DoEvents();
                                Refresh();
                            }
                        }
                        catch(Exception ex)
                        {
                            Console.WriteLine(ex.Message);
                            MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
                // Taken from the first path even when that file was skipped or failed. For
                // example, "C:\Work\a.xml" stores "C:\Work" for the next open dialog.
                LastAccessedDirectory = Path.GetDirectoryName(fileNames[0]);
                RefreshSmallFlow();
            }
        }

        /// <summary>
        /// The recent-file command's Tag holds the file path, which is wrapped in a one-element
        /// array so it follows the same open path as dialog selections.
        /// </summary>
        private void RecentFileClick(UICommand commandClicked)
        {
            string[] srcFile = new string[]{commandClicked.Tag.ToString()};
            OpenScenarioSheets(srcFile);
        }

        /// <summary>
        /// Requires a non-null activeScenarioSheet. The registry data is copied to the new name
        /// before the old ScenariosHistory subkey is deleted, so the old key is never removed
        /// before its copy exists. The sheet's name changes only after both registry calls succeed.
        /// </summary>
        private void RenameScenario()
        {
            string oldName = activeScenarioSheet.ScenarioName;
            frmRename dlgRename = new frmRename(RenameFormMode.RenameScenario);
            dlgRename.Font = Program.DesignerPreferences.GetFont();
            dlgRename.ResultName = oldName;
            DialogResult resultDialog =  dlgRename.ShowDialog();
            if(resultDialog == DialogResult.OK)
            {                
                this.registryMgr.CopyPaseoKey(PaseoCopyType.Directory, oldName, dlgRename.ResultName);
                this.registryMgr.DeleteSubKey( PaseoKeys.ScenariosHistory, oldName, true);
                activeScenarioSheet.ScenarioName = dlgRename.ResultName;
            }
        }

        /// <summary>
        /// Reopens only the first selected execution item; its Tag holds the backup file path. The
        /// view is loaded as a backup and then given the same command through RefreshExecution.
        /// Exceptions are written to the console only, and no message box is shown.
        /// </summary>
        private void ReOpenScenarioExecutionSheet()
        {
            if (this.lvExecutions.SelectedItems.Count > 0)
            {
                ListViewItem listItem = this.lvExecutions.SelectedItems[0];
                try
                {
                    this.Cursor = Cursors.WaitCursor;

                    PaseoCommand paseoDeserialized = SerializationTools.DeserializePaseoCommand(listItem.Tag.ToString());
                    if (paseoDeserialized != null)
                    {
                        frmScenarioView execView = LoadScenarioExecutionSheet(listItem.Tag.ToString(), paseoDeserialized, true);
                        execView.RefreshExecution(paseoDeserialized);
                        Application.DoEvents();
                    }
                }
                catch(Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// The table maps each panel to its saved Closed value. Convert.ToBoolean accepts either a
        /// bool or a "True"/"False" string as the stored value.
        /// </summary>
        private void RestorePanelsClosedValue(Hashtable panels)
        {
            foreach (UIPanelBase panel in panels.Keys)
            {
                panel.Closed = System.Convert.ToBoolean(panels[panel]);
            }
        }

        /// <summary>
        /// Sheets without a save path are made active and brought to the front before
        /// SaveScenarioSheet runs. Sheets that already have a path are saved without changing
        /// activeScenarioSheet.
        /// </summary>
        private void SaveAllScenarioSheets()
        {
            foreach (Form child in MdiChildren)
            {
                frmScenarioView scenarioView = (frmScenarioView)child;
                if ((scenarioView.ScenarioSavePath == null) )
                {
                    activeScenarioSheet = scenarioView;
                    scenarioView.BringToFront();
                }
                scenarioView.SaveScenarioSheet();
            }
        }

        /// <summary>
        /// Tears down the wrappers button bar, its image list and the category panels before
        /// saving, so the saved layout does not contain these dynamically built parts. The bar and
        /// image list are disposed, so they cannot be used after this call.
        /// </summary>
        private void SaveLayout()
        {
            this.wrappersButtonBar.Groups[0].Items.Clear();
            this.wrappersButtonBar.Groups.Clear();
            this.wrappersButtonBar.Dispose();
            this.ilWrappersSmallImages.Dispose();
            // The group is closed while its panels are cleared, and its SelectedPanelChanged
            // handler is detached first so clearing the panels does not raise it. The previous
            // Closed state is restored before the layout is saved.
            bool stateClosed = uiPanelGroupCategories.Closed;
            uiPanelGroupCategories.Closed = true;
            this.uiPanelGroupCategories.SelectedPanelChanged -= new PanelActionEventHandler(this.groupCategories_SelectedPanelChanged);
            this.uiPanelGroupCategories.Panels.Clear();
            uiPanelGroupCategories.Closed = stateClosed;

            ControlTools.SaveLayout(this, uiPanelMgr, Program.ConnectedProfile, LAYOUT_FILE_PREFIX);
        }

        /// <summary>
        /// With setSelectedItem false, it looks up the default link for the model and assigns it to
        /// the master view and to every loop flow of the active sheet. With true, it only selects
        /// the btbSequences item whose key is the model's name. Any exception, such as a missing
        /// sheet or item, is written to the console and swallowed.
        /// </summary>
        internal void SetAllCurrentDefLink(LinkModelType selectedLinkModel, bool setSelectedItem)
        {
            try
            {
                if (!setSelectedItem)
                {
                    PaseoDefLink defLink = activeScenarioSheet.MasterView.DefaultLinks.GetDefLink(selectedLinkModel);
                    activeScenarioSheet.MasterView.CurrentDefLink = defLink;
                    foreach (PaseoAddFlow currentLoopAddFlow in activeScenarioSheet.MasterView.LoopAddFlows.Values)
                    {
                        currentLoopAddFlow.CurrentDefLink = defLink;
                    }
                    DebugInformation("CurrentDefLink : " + selectedLinkModel.ToString());
                }
                else
                {
                    this.btbSequences.SelectedItem = this.btbSequences.Groups[0].Items[selectedLinkModel.ToString()];
                }
            }
            catch(Exception e1)
            {
                Console.WriteLine(e1.Message);
                return;
            }
        }

        /// <summary>
        /// Opens or closes every panel known to uiPanelMgr at once; full screen mode uses it to
        /// clear the screen.
        /// </summary>
        private void SetAllPanelsClosedValue(bool closedValue)
        {
            foreach (UIPanelBase panel in uiPanelMgr.Panels)
            {
                panel.Closed = closedValue;
            }
        }

        /// <summary>
        /// Makes a fresh copy of "defaultDesignerLayout" the current layout and discards the
        /// previous current layout. The copy first gets a temporary GUID key, so it can be added
        /// while the old layout, possibly keyed "currentDesignerLayout", still exists. It is
        /// renamed only after the old one is removed. LoadCategories then rebuilds the category
        /// panels cleared at the start.
        /// </summary>
        private void SetDefaultPanelLayout()
        {
                uiPanelGroupCategories.Closed = true;
                this.uiPanelGroupCategories.Panels.Clear();
                UIPanelLayout layout = uiPanelMgr.Layouts["defaultDesignerLayout"];
                UIPanelLayout designerLayout = uiPanelMgr.Layouts["defaultDesignerLayout"].CloneLayout(false);
                designerLayout.Key = Guid.NewGuid().ToString();
                uiPanelMgr.Layouts.Add(designerLayout);
                UIPanelLayout currentLayout = uiPanelMgr.Layouts[uiPanelMgr.CurrentLayout.Key];
                uiPanelMgr.CurrentLayout = designerLayout;
                uiPanelMgr.Layouts.Remove(currentLayout);
                designerLayout.Key = "currentDesignerLayout";

                LoadCategories();
        }

        /// <summary>
        /// The command's Tag decides what it toggles. For a panel, a checked command closes it and
        /// unchecks; otherwise it opens and checks. For a command bar, visibility is flipped and
        /// the check mark copies the new state. A null or other Tag does nothing.
        /// </summary>
        private void ShowCommandClick(UICommand commandClicked)
        {
                if (commandClicked.Tag != null)
                {
                    if (commandClicked.Tag is UIPanelBase)
                    {
                        if (commandClicked.IsChecked)
                        {
                            ((UIPanelBase)commandClicked.Tag).Closed = true;
                            commandClicked.IsChecked = false;
                        }
                        else
                        {
                            ((UIPanelBase)commandClicked.Tag).Closed = false;
                            commandClicked.IsChecked = true;   
                        }
                    }
                    else if (commandClicked.Tag is UICommandBar)
                    {
                        UICommandBar bar = (UICommandBar)commandClicked.Tag;
                        bar.Visible = !bar.Visible;
                        commandClicked.IsChecked = bar.Visible;
                    }
                }
        }

        /// <summary>
        /// On OK, the new preferences are stored and written to the connected profile's preferences
        /// file first. The form then applies them: categories reload only if they changed, the
        /// listener restarts only if communication parameters changed, and the font is set on the
        /// form, every command bar and every open sheet. The thumbnail is redrawn last.
        /// </summary>
        private void ShowPreferencesForm()
        {
            frmPreferences dlgPreferences = new frmPreferences(Program.DesignerPreferences, this);
            DialogResult resultDialog = dlgPreferences.ShowDialog();
            if (resultDialog == DialogResult.OK)
            {
                Program.DesignerPreferences = dlgPreferences.ResultPreferences;
                string docPath = Program.ConnectedProfile.GetPreferencesFilePath();
                SerializationTools.SerializePreferences(Program.DesignerPreferences, docPath);
                this.DebugInformation(docPath + " sauvé.");
                Application.DoEvents();

                if (dlgPreferences.CategoriesChanged)
                    this.LoadCategories();

                // WrappersBarView is stored as a value that is cast directly to the ButtonBarView
                // enum.
                wrappersButtonBar.Groups["wrappersGroup"].View = (Janus.Windows.ButtonBar.ButtonBarView)Program.DesignerPreferences.WrappersBarView;

                if (dlgPreferences.CommunicationParametersChanged)                
                    InitializeListener();

                this.Font = Program.DesignerPreferences.GetFont();
                foreach (UICommandBar bar in this.uiCommandMgr.CommandBars)
                {
                    bar.Font = Program.DesignerPreferences.GetFont();
                }

                foreach (Form child in MdiChildren)
                {
                    frmScenarioView scenarioView = (frmScenarioView)child;
                    scenarioView.ApplyPreferences();
                }
                RefreshSmallFlow();
            }
        }

        /// <summary>
        /// lvExecutions goes through DeleteExecutionItems(false). Any other focused ListView has
        /// its selected items removed directly, and other controls are ignored.
        /// </summary>
        private void TaskDelete()
        {
            if (this.ActiveControl == this.lvExecutions)
            {
                DeleteExecutionItems(false);
            }
            else if (this.ActiveControl is ListView)
            {
                ListView lv = (ListView)this.ActiveControl;
                foreach (ListViewItem item in lv.SelectedItems)
                {
                    item.Remove();
                }
            }
        }

        /// <summary>
        /// Same dispatch as TaskDelete, but lvExecutions is passed true and any other focused
        /// ListView is emptied entirely.
        /// </summary>
        private void TaskDeleteAll()
        {
            if (this.ActiveControl == this.lvExecutions)
            {
                DeleteExecutionItems(true);
            }
            else if (this.ActiveControl is ListView)
            {
                ListView lv = (ListView)this.ActiveControl;
                lv.Items.Clear();
            } 
        }
        #endregion

        /// <summary>
        /// Exports the active sheet's current flow as a metafile and passes it to the navigation
        /// control together with the flow's back color, client size, scroll position and horizontal
        /// zoom. Nothing happens when there is no active sheet or it has no current flow.
        /// </summary>
        internal void RefreshSmallFlow()
        {
            if (activeScenarioSheet != null)
            {
                if (activeScenarioSheet.CurrentAddFlow != null)
                {
                    Image thumbnail = activeScenarioSheet.CurrentAddFlow.ExportMetafile(false, true, true, true, false);
                    ControlTools.UpdateSmallFlow(this.paseoSmallFlow1, thumbnail, activeScenarioSheet.CurrentAddFlow.BackColor, activeScenarioSheet.CurrentAddFlow.ClientSize, activeScenarioSheet.CurrentAddFlow.ScrollPosition, activeScenarioSheet.CurrentAddFlow.Zoom.X);
                }
            }
        }
    }
}
