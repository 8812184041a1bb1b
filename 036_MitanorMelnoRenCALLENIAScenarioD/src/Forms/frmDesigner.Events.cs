/*
 * Handles the events of the designer's MDI parent window and routes each one to the scenario sheet
 * that is active at the moment. The shared activeScenarioSheet field is set when an MDI child
 * activates or an MDI tab is right-clicked, and most menu commands and panel handlers act through
 * it. The variable manager is kept in step with the active scenario in both directions by
 * UpdateVariableManager. Commands from the execution listener are routed by job ID to open
 * execution sheets, or backed up when no sheet takes them. Every menu command ends by refreshing
 * the menu states.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using Janus.Windows.ButtonBar;
using Janus.Windows.GridEX;
using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Dock;
using Mitanor.Controls.AddFlow;
using Mitanor.Controls.CommonForms;
using Mitanor.Controls.ListView;
using Mitanor.Controls.PaseoUserControls;
using Mitanor.Controls.Picture;
using Mitanor.Controls.Toolbox;
using Mitanor.MelnoRen.Events;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.RegistryOps;
using Mitanor.MelnoRen.SettingsObjects;
using Mitanor.MelnoRen.ToolBox;
using Mitanor.MelnoRen.Cryptography;
using File = System.IO.File;

namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms
{
    public partial class frmDesigner : System.Windows.Forms.Form
    {

        #region Private methods
        /// <summary>
        /// Copies variables between the active scenario and the variable manager: get loads the
        /// scenario's variables into the manager, and set writes the manager's list back to the
        /// scenario and the registry. Nothing happens when no sheet is active.
        /// </summary>
        internal void UpdateVariableManager(bool get)
        {
            if (activeScenarioSheet != null)
            {
                if (get)
                {
                    // HasChanged stays unhooked while the list is swapped in, so any change event
                    // raised by the load does not run paseoVarMgr_HasChanged and write the list
                    // straight back.
                    paseoVarMgr.HasChanged -= paseoVarMgr_HasChanged;
                    paseoVarMgr.VariableList = activeScenarioSheet.ScenarioCommand.Scenario.Variables;
                    // Profiles without write rights see the variables but cannot edit them.
                    paseoVarMgr.Enabled = Rights.CanWrite(Program.ConnectedProfile.ProfileRights);
                    paseoVarMgr.HasChanged += paseoVarMgr_HasChanged;
                    DebugInformation("VariableManager updated.");
                    DebugInformation("************************* UpdateVariableManager GET");
                }
                else
                {
                    // The scenario receives a Clone of the manager's list rather than the list
                    // object itself.
                    activeScenarioSheet.ScenarioCommand.Scenario.Variables = (VariableCollection)paseoVarMgr.VariableList.Clone();
                    DebugInformation("************************* UpdateVariableManager SET");
                    string headerScenarioPath = activeScenarioSheet.ScenarioCommand.Scenario.ID;
                    // The scenario's whole variable key is deleted before every variable is
                    // rewritten, so a variable removed in the manager leaves no entry behind in
                    // the registry.
                    registryMgr.DeleteSubKey(PaseoKeys.Variables, headerScenarioPath, true);
                    foreach (Variable variable in paseoVarMgr.VariableList)
                        registryMgr.WriteVariableToRegistry(headerScenarioPath, variable);
                    // Marks the sheet as modified, so the execution and documentation commands ask
                    // for a save first.
                    activeScenarioSheet.IsModified = true;
                    DebugInformation("Variables in registry updated.");
                }
            }
        }
        #endregion
        #region Main Events
        /// <summary>
        /// Adds a treatment node to the active sheet's flow for the double-clicked wrapper, then
        /// refreshes the overview.
        /// </summary>
        private void btbWrappers_DoubleClick(object sender, EventArgs e)
        {
            ButtonBar btb = (ButtonBar)sender;
            if ((activeScenarioSheet != null) && (btb.SelectedItem != null))
            {
                TreatmentNode node = activeScenarioSheet.CurrentAddFlow.AddTreatmentNode(btb.SelectedItem);
                RefreshSmallFlow();
                // The node is scrolled into view only if the sheet was not disposed during the
                // add.
                if (!activeScenarioSheet.IsDisposed)
                    node.BringIntoView();
            }
        }

        /// <summary>
        /// Ending a drag outside the bar drops the pending item, so the next DragEnter can start a
        /// fresh drag.
        /// </summary>
        private void ButtonBars_DragLeave(object sender, System.EventArgs e)
        {

            if (this.dragItem != null)
            {
                this.dragItem = null;
            }
        }

        private void ButtonBars_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Drops onto the button bars themselves are refused; only the pending drag item is
            // cleared.
            e.Effect = DragDropEffects.None;
            if (this.dragItem != null)
            {
                this.dragItem = null;
            }
        }

        /// <summary>
        /// Starts a copy drag of the item dragged over a button bar. The hasStartedDragOperation
        /// flag guards against re-entry, because DoDragDrop blocks until the drag ends and the bar
        /// can raise DragEnter again meanwhile.
        /// </summary>
        private void ButtonBars_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            Console.WriteLine("ButtonBars_DragEnter");
            if (this.hasStartedDragOperation == false && sender is ButtonBar)
            {
                try
                {
                    ButtonBar buttonBarSource = (ButtonBar)sender;
                    if (dragItem == null)
                    {
                        this.dragItem = (ButtonBarItem)e.Data.GetData(typeof(ButtonBarItem));
                        e.Effect = DragDropEffects.Copy;
                        // Items dragged from the wrappers bar are tagged as treatments, so that a
                        // drop target can tell them apart from other drag items.
                        if (buttonBarSource.Equals(wrappersButtonBar))
                            this.dragItem.TagString = PaseoDragItemType.Treatment.ToString();
                        this.hasStartedDragOperation = true;
                        // This call returns only when the drag is over, and the flag is reset
                        // after it. The dragItem field stays set until DragLeave or DragDrop
                        // clears it.
                        buttonBarSource.DoDragDrop(this.dragItem, DragDropEffects.Copy);
                        this.hasStartedDragOperation = false;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from reading or starting the drag is written to the console
                    // and ignored.
                    Console.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Clicking a disabled wrapper opens the download page. Clicks on enabled items are not
        /// handled here.
        /// </summary>
        private void btbWrappers_MouseClick(object sender, MouseEventArgs e)
        {
            ButtonBarItem bbi = wrappersButtonBar.GetItemFromPoint(e.X, e.Y);
            if (bbi != null)
            {
                if (!bbi.Enabled)
                {
                    frmDownloadPage dlp = new frmDownloadPage();
                    dlp.ShowDialog();
                }
            }
        }

        private void btbSequences_ItemSelected(object sender, EventArgs e)
        {
            ButtonBarItem ds = btbSequences.SelectedItem;
            // Without braces, the else binds to the group test, so both branches run only when an
            // item is selected. A default model sets the link type on every flow, while a custom
            // model needs an active sheet.
            if (ds != null)
                if (ds.Group.Equals(defaultLinksGroup))
                    SetAllCurrentDefLink((LinkModelType)ds.Tag, false);
                else if (ds.Tag is PaseoDefLink && activeScenarioSheet != null)
                {
                    // A user model becomes the current link of the sheet and of its loops.
                    activeScenarioSheet.MasterView.CurrentDefLink = (PaseoDefLink)ds.Tag;
                    // Each loop flow of the sheet gets the same link model as the main view.
                    foreach (PaseoAddFlow loopFlow in activeScenarioSheet.MasterView.LoopAddFlows.Values)
                        loopFlow.CurrentDefLink = (PaseoDefLink)ds.Tag;
                }
        }

        private void btbSequences_MouseClick(object sender, MouseEventArgs e)
        {
            // The custom link menu opens only on a right-click while the custom links group is
            // selected.
            if ((e.Button == System.Windows.Forms.MouseButtons.Right) && (btbSequences.SelectedGroup.Equals(customLinksGroup)))
                cmCustomLink.Show(btbSequences);
        }

        private void cmCustomLink_Popup(object sender, EventArgs e)
        {
            // Every item starts disabled and unchecked, so the menu shows nothing usable unless a
            // custom link is selected.
            mnuEditLink.Enabled = InheritableBoolean.False;
            mnuDeleteLink.Enabled = InheritableBoolean.False;
            mnuLockLink.Enabled = InheritableBoolean.False;
            mnuLockLink.Checked = InheritableBoolean.False;
            if ((btbSequences.SelectedItem != null) && (btbSequences.SelectedItem.Group.Equals(customLinksGroup)))
            {
                mnuEditLink.Enabled = InheritableBoolean.True;
                mnuDeleteLink.Enabled = InheritableBoolean.True;
                mnuLockLink.Enabled = InheritableBoolean.True;
                if (btbSequences.SelectedItem.Tag is PaseoDefLink)
                {
                    PaseoDefLink pdl = (PaseoDefLink)btbSequences.SelectedItem.Tag;
                    // The lock item mirrors the link's current Locked flag.
                    mnuLockLink.Checked = ControlTools.ConvertToInheritableBoolean(pdl.Locked);
                }
            }
        }

        private void cmDesigner_Popup(object sender, EventArgs e)
        {
            ControlMenuStates();
        }

        private void cmTask_Popup(object sender, EventArgs e)
        {
            try
            {
                // If the active control is not a ListView, the cast throws and the catch below
                // just logs it. The execution monitor item appears only for the executions list
                // and is enabled only while an execution is selected.
                ListView lv = (ListView)this.ActiveControl;
                if (lv == lvExecutions)
                {
                    this.mnuCallExecutionMonitor1.Visible = InheritableBoolean.True;
                    if (lvExecutions.SelectedItems.Count > 0)
                        mnuCallExecutionMonitor1.Enabled = InheritableBoolean.True;
                    else
                        mnuCallExecutionMonitor1.Enabled = InheritableBoolean.False;
                }
                else if (lv == lvInfos)
                    this.mnuCallExecutionMonitor1.Visible = InheritableBoolean.False;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Disposes the variable manager explicitly before the designer components. Any exception
        /// during disposal is written to the console, and the base disposal in the same try block
        /// is skipped when an earlier step throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (!this.paseoVarMgr.IsDisposed)
                        this.paseoVarMgr.Dispose();
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// On a close that is not cancelled, stops the execution listener and saves the panel
        /// layout.
        /// </summary>
        private void frmDesigner_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                if (e.Cancel == false)
                {
                    listener.Stop();
                    // Lets messages already queued run, such as the DebugInformation calls posted
                    // by listener_OnDisplayInformation, before the listener reference is dropped.
                    Application.DoEvents();
                    listener = null;
                    SaveLayout();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// The default layout is built before the saved layout is applied over it, and the menus
        /// exist before their states are set.
        /// </summary>
        private void frmDesigner_Load(object sender, EventArgs e)
        {
            InitializeMenus();
            DisplayHeadband();
            CreateDefaultLayout();
            ControlTools.LoadLayout(this, uiPanelMgr, Program.ConnectedProfile, LAYOUT_FILE_PREFIX, FormWindowState.Maximized);
            InitializeText();
            ControlMenuStates();
            LoadCategories();
        }

        private void frmDesigner_MdiChildActivate(object sender, EventArgs e)
        {
            // This is null when no MDI child is active, and the cast assumes that every MDI child
            // is a frmScenarioView.
            activeScenarioSheet = (frmScenarioView)this.ActiveMdiChild;
            if (activeScenarioSheet != null)
            {
                PaseoDefLink defLink = activeScenarioSheet.MasterView.CurrentDefLink;
                // Group 0 holds the default link models, keyed by the LinkModelType name. A sheet
                // with no current link selects None.
                if (defLink == null)
                    this.btbSequences.SelectedItem = btbSequences.Groups[0].Items[LinkModelType.None.ToString()];
                else
                    this.btbSequences.SelectedItem = btbSequences.Groups[0].Items[defLink.Type.ToString()];
                // Loads the new sheet's variables into the manager, then syncs the overview and
                // the information panels.
                this.UpdateVariableManager(true);

                RefreshSmallFlow();
                DisplayScenarioInformations();
            }
            // Without write rights, the newly active sheet is locked against edits.
            if (!Rights.CanWrite(Program.ConnectedProfile.ProfileRights))
                if (activeScenarioSheet != null)
                    activeScenarioSheet.DisableModification();
        }

        private void frmDesigner_Shown(object sender, EventArgs e)
        {
            // Opens a blank scenario sheet once the window is first shown.
            NewScenarioSheet(true, true, true);
            ControlMenuStates();
            Application.DoEvents();
        }

        /// <summary>
        /// Moves the single wrappers button bar into the newly selected category panel and fills it
        /// with that category's codes. The bar is first removed from the previous panel.
        /// </summary>
        private void groupCategories_SelectedPanelChanged(object sender, PanelActionEventArgs e)
        {
            try
            {
                if (panelCategoryClicked != null)
                {
                    foreach(Control ctl in panelCategoryClicked.InnerContainer.Controls)
                    {
                        if (ctl is ButtonBar)
                        {
                            panelCategoryClicked.InnerContainer.Controls.Remove(ctl);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An error while removing the bar is shown to the user, and the move to the new
                // panel still goes ahead.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            UIPanelGroup uipg = (UIPanelGroup)sender;
            panelCategoryClicked = (UIPanel)uipg.SelectedPanel;
            if (panelCategoryClicked != null)
            {
                // The panel's Tag holds the category ID. Panels whose ID has no matching category
                // get no button bar.
                Category cat = Program.DesignerPreferences.GetCategoryById(Convert.ToInt32(panelCategoryClicked.Tag));
                if (cat != null)
                {
                    panelCategoryClicked.InnerContainer.Controls.Add(this.wrappersButtonBar);
                    wrappersButtonBar.Hide();
                    AddWrappersToButtonBar(cat.Codes);
                }
            }
        }
        #endregion
        #region Programs Events
        /// <summary>
        /// Hands an incoming command to the execution sheet registered for its job ID. When no
        /// sheet is open for it, or the sheet does not handle it, the command is saved as an
        /// execution backup.
        /// </summary>
        private void listener_OnIncomingCommand(object sender, IncomingCommandEventArgs e)
        {
            bool commandPerformed = false;
            frmScenarioView sv = this.executionMgr[e.JobID];
            if (sv != null)
                commandPerformed = sv.RefreshExecution(e.Command);
            if (!commandPerformed)
                SerializationTools.BackupExecution(e.Command);
        }

        private void listener_OnDisplayInformation(object sender, DisplayInformationEventArgs e)
        {
            // The listener reports from its own threads; the list is updated, and DoEvents run,
            // on the UI thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate { DebugInformation(e.Message); });
                return;
            }
            DebugInformation(e.Message);
        }
        #endregion
        #region Controls Events
        /// <summary>
        /// The task context menu is attached only while this list has the focus, and it is removed
        /// again in the Leave handler.
        /// </summary>
        private void lvInfos_Enter(object sender, EventArgs e)
        {
            this.uiCommandMgr.SetContextMenu((Component)sender, this.cmTask);
        }

        private void lvInfos_Leave(object sender, EventArgs e)
        {
            this.uiCommandMgr.SetContextMenu((Component)sender, null);
        }

        /// <summary>
        /// Each click on a column header sorts the executions by that column and flips the
        /// direction. The Date column compares as DateTime and every other column as text.
        /// </summary>
        private void lvExecutions_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            Type thisType = null;
            if(e.Column == chDate.Index)
                thisType = typeof(DateTime);
            else
                thisType = typeof(string);
            // Sorting holds the direction for the next click. From None or Ascending, the items
            // are sorted ascending and Sorting becomes Descending, so a second click on the same
            // column sorts descending and sets Ascending again.
            switch(this.lvExecutions.Sorting)
            {
                case SortOrder.None :
                case SortOrder.Ascending :
                    this.lvExecutions.ListViewItemSorter = new ListViewItemComparer(e.Column, SortOrder.Ascending, thisType);
		            this.lvExecutions.Sorting = System.Windows.Forms.SortOrder.Descending;
		            break;
                case SortOrder.Descending :
                    this.lvExecutions.ListViewItemSorter = new ListViewItemComparer(e.Column, SortOrder.Descending, thisType);
		            this.lvExecutions.Sorting = System.Windows.Forms.SortOrder.Ascending;
		            break;
            }
        }

        private void lvExecutions_DoubleClick(object sender, EventArgs e)
        {
            ReOpenScenarioExecutionSheet();
        }

        /// <summary>
        /// Scrolls the active sheet so that the selection made in the overview is shown. Each
        /// coordinate is rounded to an int: a centre of (120.4, 80.6) becomes (120, 81), and halves
        /// round to even, so 10.5 becomes 10.
        /// </summary>
        private void paseoSmallFlow1_OnSelectionChanged(object sender, SysarelSmallFlowEventArgs e)
        {
            Point point;
            PointF pointF = e.SelectionCenterPoint;
            point = new Point(Convert.ToInt32(pointF.X), Convert.ToInt32(e.SelectionCenterPoint.Y));
            activeScenarioSheet.CurrentAddFlow.ScrollPosition = point;
        }

        private void paseoVarMgr_BeforePasteVariable(object sender, VariableCopiedEventArgs e)
        {
            // Before a paste, the manager takes the variables from the designer-wide clipboard, so
            // variables copied in one scenario can be pasted into another.
            paseoVarMgr.VariablesCopied = Program.DesignerClipBoard.CopiedVariables;
        }

        private void paseoVarMgr_HasChanged(object sender, VariableChangedEventArgs e)
        {
            // Every change in the manager is written back to the scenario and the registry first.
            // When both the old and the new variable are given, their names are then passed to
            // ApplyVariableNewName so that the scenario's flow follows the change.
            UpdateVariableManager(false);
            if ((e.NewVariable != null) && (e.OldVariable != null))
                this.activeScenarioSheet.MasterView.ApplyVariableNewName(e.OldVariable.Name, e.NewVariable.Name);
        }

        private void paseoVarMgr_OnVariableCopied(object sender, VariableCopiedEventArgs e)
        {
            // Copied variables are kept on the program-level clipboard rather than on the sheet.
            Program.DesignerClipBoard.CopiedVariables = e.VariablesCopied;
        }

        private void paseoVarMgr_Leave(object sender, EventArgs e)
        {
            // Restores the sheet's paste menu state once the focus leaves the variable manager.
            if (activeScenarioSheet != null)
                activeScenarioSheet.ControlPasteMenu();
        }

        private void paseoVarMgr_Enter(object sender, EventArgs e)
        {
            // The sheet's paste menu is disabled while the variable manager has the focus, so a
            // paste goes to the variables and not to the flow.
            if (activeScenarioSheet != null)
                activeScenarioSheet.DisablePasteMenu();
        }

        private void productHeadband_Click(object sender, EventArgs e)
        {
            // Passes the headband's tooltip text to Process.Start, so the tooltip doubles as the
            // target that a click opens.
            Process.Start(toolTipDesigner.GetToolTip(productHeadband));
        }

        private void scenarioView_Activated(object sender, EventArgs e)
        {
            RefreshSmallFlow();
        }

        /// <summary>
        /// Unregisters a closed execution monitor by its job ID. For a monitor that was not opened
        /// from a backup, the execution's backup file is added to the executions list when it
        /// exists on disk.
        /// </summary>
        private void scenarioView_ExecutionMonitorDisposed(object sender)
        {
            if (sender is frmScenarioView)
            {
                frmScenarioView sv = (frmScenarioView)sender;
                string jobID = sv.ScenarioCommand.Header.JobID;
                this.executionMgr.Monitors.Remove(jobID);
                DebugInformation(jobID + " retiré de this.executionMgr.Monitors");
                if (!sv.IsExecutionBackup)
                {
                    string filePath = SerializationTools.GetBackupExecutionFilePath(sv.ScenarioCommand);
                    if (File.Exists(filePath))
                    {
                        AddExecutionItem(new FileInfo(filePath));
                    }
                }
            }
            // Lets pending UI messages run after the list has been updated.
            Application.DoEvents();
        }

        private void scenarioView_ExecutionMonitorOpened(object sender)
        {
            if (sender is frmScenarioView)
            {
                frmScenarioView sv = (frmScenarioView)sender;
                // Only a saved sheet can be executed. The execution sheet gets a clone of the
                // command, with the clone's scenario ID set explicitly to the sheet's.
                if (!sv.IsModified)
                {
                    PaseoCommand cmd = (PaseoCommand)sv.ScenarioCommand.Clone();
                    cmd.Scenario.ID = sv.ScenarioCommand.Scenario.ID;
                    LoadScenarioExecutionSheet(sv.ScenarioSavePath, cmd, false);
                }
                else
                    MessageBox.Show(this.resMgr.GetRessource("ScenarioDesigner.Messages.SaveBeforeExecute"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        private void scenarioView_ScenarioValidationResults(object sender, DebugResults results)
        {
            // Each validation run replaces the previous results, and the information panel is
            // brought forward to show them.
            this.lvInfos.Items.Clear();
            foreach (DebugItem item in results)
                AddInformation(item);
            uiPanelInfos.Activate();
        }

        private void scenarioView_ScenarioLoadingInformations(object sender, ScenarioLoadingEventArgs e)
        {
            // An empty message is not logged, and a negative progress value leaves the progress
            // display unchanged.
            if (e.DebugMessage != string.Empty)
                DebugInformation(e.DebugMessage);
            if (e.ProgressValue >= 0)
                LoadingProgess(e.ProgressValue);
        }

        private void scenarioView_DisplayUniqueNodeDescription(object sender, string htmFilePath)
        {
            // A null path clears the properties browser to a blank page.
            if (htmFilePath != null)
                webProperties.Navigate(htmFilePath);
            else
                webProperties.Navigate("about:blank");
        }

        private void scenarioView_FormClosed(object sender, FormClosedEventArgs e)
        {
            frmScenarioView fsv = (frmScenarioView)sender;
            // Clean-up applies only when the closed sheet is the active one: the variable manager
            // and overview are cleared and the sheet is detached from the MDI parent. (Mono has no
            // active MDI child any more while the last one closes: the designer's active sheet tells.)
            if (fsv.Equals(this.ActiveMdiChild ?? this.activeScenarioSheet))
            {
                paseoVarMgr.Enabled = false;
                paseoVarMgr.Clear();
                DisableSmallFlow();
                // The sheet is hidden and detached from the MDI parent before it is disposed, and
                // the menu states are refreshed afterwards.
                fsv.Hide();
                fsv.MdiParent = null;
                fsv.Dispose();
                ControlMenuStates();
            }
        }
        #endregion
        #region Menus & CommandBars Events
        /// <summary>
        /// Runs the menu or toolbar command given by its key. Whatever the command, the menu states
        /// are refreshed at the end, so enabled items follow the new state of the sheets and
        /// panels.
        /// </summary>
        private void uiCommandMgr_CommandClick(object sender, CommandEventArgs e)
        {
            switch (e.Command.Key)
            {
                case "mnuAbout":
                    frmAbout frma = new frmAbout();
                    frma.ShowDialog();
                    break;
                case "mnuCallExecutionMonitor" :
                    ReOpenScenarioExecutionSheet();
                    break;
                case "mnuClose":
                    CloseActiveScenarioSheet();
                    break;
                case "mnuCloseAll":
                    CloseAllScenarioSheet(false);
                    break;
                case "mnuCloseAllExceptThis":
                    CloseAllScenarioSheet(true);
                    break;
                case "mnuCustomize":
                    uiCommandMgr.ShowCustomizeDialog();
                    break;
                case "mnuDefaultPanelLayout":
                    SetDefaultPanelLayout();
                    break;
                case "mnuNew":
                    NewScenarioSheet(true, true, true);
                    break;
                case "mnuExit":
                    this.Close();
                    break;
                case "mnuFullScreen":
                    // The full-screen state follows the command's checked state.
                    ManageFullScreen(e.Command.Checked == InheritableBoolean.True ? true : false);
                    break;
                case "mnuGenerateDoc":
                    // The standard edition gets a not-available notice instead. In other editions,
                    // documentation is generated only from a saved sheet.
                    if (this.registryMgr.ProductEdition == PaseoEditions.StandardEdition)
                    {
                        frmNotAvailable fna = new frmNotAvailable();
                        fna.ShowDialog();
                    }
                    else if (!activeScenarioSheet.IsModified)
                        activeScenarioSheet.GenerateScenarioDocumentation(DocumentationType.Conception);
                    else
                        MessageBox.Show(resMgr.GetRessource("ScenarioDesigner.Messages.SaveBeforeGenerateDoc"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                case "mnuOpen":
                    OpenScenarioFromList();
                    break;
                case "mnuOpenContainingFolder":
                    if(activeScenarioSheet.ScenarioSavePath != null)
                    {
                        // Opens the folder that contains the saved scenario. Nothing happens for a
                        // sheet that has never been saved.
                        DirectoryInfo dir = System.IO.Directory.GetParent(activeScenarioSheet.ScenarioSavePath);
                        System.Diagnostics.Process.Start(dir.FullName);
                    }
                    break;
                case "mnuPanelsOpenAll":
                    SetAllPanelsClosedValue(false);
                    break;
                case "mnuPanelsCloseAll":
                    SetAllPanelsClosedValue(true);
                    break;
                case "mnuParameters":
                    frmParameters fp = new frmParameters();
                    fp.Font = Program.DesignerPreferences.GetFont();
                    // The dialog is preloaded with the decrypted password of the connected
                    // profile.
                    fp.ConnectedProfilePassword = CryptographyManager.DecryptPassword(Program.ConnectedProfile.CryptedPassword);
                    // The independent profile and read-only profiles cannot change their password
                    // in the dialog.
                    if (Program.ConnectedProfile.ID == ProfileManager.INDEPENDENTPROFILE_ID ||
                        Program.ConnectedProfile.ReadOnly == true)
                        fp.DisableChangePasswordGroupBox();
                    DialogResult dr = fp.ShowDialog();
                    // The new password is encrypted and the whole profile set is reserialized, but
                    // only for an OK on a profile that is neither the independent profile nor
                    // read-only, the same test that enabled the password group.
                    if ((dr.Equals(DialogResult.OK)) && (Program.ConnectedProfile.ID != ProfileManager.INDEPENDENTPROFILE_ID) && Program.ConnectedProfile.ReadOnly == false)
                    {
                        Program.ConnectedProfile.CryptedPassword = CryptographyManager.CryptPassword(fp.ConnectedProfilePassword);
                        SerializationTools.SerializeProfileManager(Program.AllProfiles, ProfileManager.GetProfileManagerFilePath());
                    }
                    break;
                case "mnuPreferences":
                    ShowPreferencesForm();
                    break;
                case "mnuProperties":
                    frmScenarioProperties frmdp = new frmScenarioProperties(this.activeScenarioSheet);
                    // Owner and group are stored as IDs on the scenario and resolved to display
                    // names here.
                    frmdp.OwnerName = Program.AllProfiles.GetProfileByID(this.activeScenarioSheet.ScenarioCommand.Scenario.Owner).ToString();
                    frmdp.OwnerGroupName = Program.AllProfiles.GetGroupByID(this.activeScenarioSheet.ScenarioCommand.Scenario.Group).Name;
                    frmdp.Font = Program.DesignerPreferences.GetFont();
                    // Without write rights, the properties dialog opens read-only.
                    if (!Rights.CanWrite(Program.ConnectedProfile.ProfileRights))
                        frmdp.DisableModification();
                    frmdp.ShowDialog();
                    break;
                case "mnuRename":
                    RenameScenario();
                    break;
                case "mnuSave":
                    activeScenarioSheet.SaveScenarioSheet();
                    break;
                case "mnuSaveAll":
                    SaveAllScenarioSheets();
                    break;
                case "mnuSaveAs":
                    activeScenarioSheet.SaveScenarioSheetAs();
                    break;
                case "mnuTaskDelete":
                    TaskDelete();
                    break;
                case "mnuTaskDeleteAll":
                    TaskDeleteAll();
                    break;
                case "mnuNewLink":
                    frmLinkEditor fle = new frmLinkEditor();
                    DialogResult dr1 =  fle.ShowDialog();
                    if(dr1.Equals(DialogResult.OK))
                    {
                        // A new custom link appears as an item in the custom group. The item shows
                        // the link's colour as a 16-sized image and its pattern formula as the
                        // tooltip, and carries the link itself in Tag.
                        ButtonBarItem bbi = new ButtonBarItem(fle.LinkEdited.Name);
                        bbi.Image = ControlTools.GetColorizedImage(fle.LinkEdited.DrawColor, 16);
                        bbi.Tag = fle.LinkEdited;
                        bbi.ToolTipText = fle.LinkEdited.PatternFormula;
                        customLinksGroup.Items.Add(bbi);
                        // The custom group switches to small icons once it holds an item.
                        customLinksGroup.View = ButtonBarView.SmallIconsOnly;
                    }
                    break;
                case "mnuEditLink":
                    if ((btbSequences.SelectedItem != null) && (btbSequences.SelectedItem.Tag is PaseoDefLink))
                    {
                        PaseoDefLink pdl = (PaseoDefLink)btbSequences.SelectedItem.Tag;
                        frmLinkEditor fle2 = new frmLinkEditor(pdl);
                        DialogResult dr2 = fle2.ShowDialog();
                        if(dr2.Equals(DialogResult.OK))
                        {
                            // Updates the selected item in place from the edited link, with the
                            // same fields as mnuNewLink, so the item keeps its position in the
                            // group.
                            btbSequences.SelectedItem.Text = fle2.LinkEdited.Name;
                            btbSequences.SelectedItem.Image = ControlTools.GetColorizedImage(fle2.LinkEdited.DrawColor, 16);
                            btbSequences.SelectedItem.Tag = fle2.LinkEdited;
                            btbSequences.SelectedItem.ToolTipText = fle2.LinkEdited.PatternFormula;
                        }
                    }
                    break;
                case "mnuDeleteLink":
                    if ((btbSequences.SelectedItem != null) && (btbSequences.SelectedItem.Tag is PaseoDefLink))
                         customLinksGroup.Items.Remove(btbSequences.SelectedItem);
                    break;
                case "mnuDeleteAllLinks":
                    customLinksGroup.Items.Clear();
                    break;
                case "mnuLockLink":
                    if ((btbSequences.SelectedItem != null) && (btbSequences.SelectedItem.Tag is PaseoDefLink))
                    {
                        PaseoDefLink pdl = (PaseoDefLink)btbSequences.SelectedItem.Tag;
                        // The link's Locked flag follows the checked state of the menu command.
                        pdl.Locked = ControlTools.ConvertToBoolean(e.Command.Checked);
                    }
                    break;
                case "mnuPrint":
                    break;
                case "mnuUserAccounts":
                    break;
                default :
                    // Keys not listed above are matched by prefix: commands that show a bar or
                    // panel, and the entries of the recent files list.
                    if (e.Command.Key.StartsWith(SHOW_COMMAND_KEY_PREFIX))
                        ShowCommandClick(e.Command);
                    else if (e.Command.Key.StartsWith(RECENT_FILES_COMMAND_KEY_PREFIX))
                        RecentFileClick(e.Command);
                    break;
            }
            ControlMenuStates();
        }

        private void uiCommandMgr_CommandPopup(object sender, CommandEventArgs e)
        {
            ControlMenuStates();
        }

        private void uiCmdBar_VisibleChanged(object sender, EventArgs e)
        {
            UICommandBar command = (UICommandBar)sender;
            try
            {
                // Keeps the matching Show command checked exactly while its command bar is
                // visible. The command key is the show prefix followed by the bar's key. Any
                // exception from the lookup or the assignment is written to the console and
                // ignored.
                this.uiCommandMgr.Commands[SHOW_COMMAND_KEY_PREFIX + command.Key].IsChecked = command.Visible;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void uiPanelInfos_Resize(object sender, EventArgs e)
        {
            // The single column fills the panel minus 3 pixels, so a panel 400 wide gives a column
            // 397 wide.
            this.lvInfos.Columns[0].Width = uiPanelInfos.Width - 3;
        }

        private void uiPanelMgr_MdiTabMouseDown(object sender, MdiTabMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right-click on an MDI tab makes that tab's sheet the active one and opens the
                // designer menu over it.
                this.activeScenarioSheet = (frmScenarioView)e.Tab.Form;
                this.activeScenarioSheet.BringToFront();
                this.cmDesigner.Show(activeScenarioSheet);
            }
        }

        private void uiPanelMgr_PanelClosedChanged(object sender, PanelActionEventArgs e)
        {
            // Finds the panel command whose Tag is the panel just opened or closed, and sets its
            // check mark to match the panel's state. Commands whose Tag is not a panel are
            // skipped.
            foreach (Janus.Windows.UI.CommandBars.UICommand cmd in this.jcbPanels.Commands)
            {
                Janus.Windows.UI.CommandBars.UICommand uic = uiCommandMgr.Commands[cmd.Key];
                if (uic != null)
                    if(uic.Tag != null)
                        if (uic.Tag is UIPanelBase)
                        {
                            UIPanelBase panel = (UIPanelBase)uic.Tag;
                            if (panel.Equals(e.Panel))
                                uic.IsChecked = !(e.Panel.Closed);
                        }
            }
        }

        private void uiPanelNavigation_VisibleChanged(object sender, EventArgs e)
        {
            // The navigation panel starts closed: it is closed the first time its visibility
            // changes, and the Show navigation command opens it from then on.
            this.uiPanelNavigation.VisibleChanged -= uiPanelNavigation_VisibleChanged;
            this.uiPanelNavigation.Closed = true;
        }
        #endregion

    }
}
