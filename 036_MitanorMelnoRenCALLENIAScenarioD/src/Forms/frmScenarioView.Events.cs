/*
 * Handles the scenario form's interface events: zoom, navigation-tree filtering and selection,
 * context-menu popups, command clicks, panel and tab changes, and form load and close. Most menu
 * and toolbar actions go through uiCommandMgr_CommandClick, which dispatches on the command key
 * and mostly acts on currentAddFlow, the canvas chosen by tab selection. The navigation tree's
 * query event selects a canvas node first and then reuses that dispatcher. Behaviour splits on
 * scenarioView: Design mode asks to save and deletes registry subkeys on close, while
 * ExecutionMonitor mode restores the panel layout on load, and stops execution and saves the
 * layout on close.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using Janus.Windows.EditControls;
using Janus.Windows.ExplorerBar;
using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Dock;
using Janus.Windows.UI.Tab;

using Lassalle.Flow;

using Mitanor.Controls.AddFlow;
using Mitanor.Controls.CommonForms;
using Mitanor.Controls.TreeView;
using Mitanor.Controls.Toolbox;
using Mitanor.Controls.PaseoUserControls;

using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.ToolBox;
using Mitanor.MelnoRen.Ressources;
using Mitanor.MelnoRen.RegistryOps;

namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms
{
    public partial class frmScenarioView : Form
    {
        #region Events Related

        private void cbZoomLevels_SelectedValueChanged(object sender, EventArgs e)
        {
            // The selected value is cast straight to int and applied only to the current canvas,
            // not to every loop canvas.
            currentAddFlow.ZoomLevel = (int)cbZoomLevels.SelectedValue; 
        }

        private void chkEnableNavigationFilter_CheckedChanged(object sender, EventArgs e)
        {
            // The recursive option only matters while filtering is on, so its enabled state
            // follows this box; disabling it also unchecks it through
            // chkRecursiveFilter_EnabledChanged.
            chkRecursiveFilter.Enabled = chkEnableNavigationFilter.Checked;
            if (chkEnableNavigationFilter.Checked)
            {
                // Re-running the tree's AfterSelect handler for the current node applies the
                // filter at once, without waiting for a new selection; with no node selected the
                // handler does nothing.
                tvNavigationTree_AfterSelect(this, new TreeViewEventArgs(tvNavigationTree.SelectedNode));
            }
            else
            {
                // Turning filtering off undoes any earlier filter by showing every node again.
                currentAddFlow.ShowAllNodes();
            }
        }

        private void chkRecursiveFilter_CheckedChanged(object sender, EventArgs e)
        {
            // Re-applies the filter for the selected node so the recursive setting takes effect at
            // once.
            tvNavigationTree_AfterSelect(this, new TreeViewEventArgs(tvNavigationTree.SelectedNode));
        }

        private void chkRecursiveFilter_EnabledChanged(object sender, EventArgs e)
        {
            // Unchecking here raises CheckedChanged when the box was checked, which re-runs the
            // filter non-recursively. For example, turning off the navigation filter disables this
            // box, that unchecks it, and AfterSelect runs once more.
            if (!chkRecursiveFilter.Enabled)
            {
                chkRecursiveFilter.Checked = false;
            }
        }

        private void cmAddFlow_Popup(object sender, EventArgs e)
        {
            // ControlMenusStates runs each time the context menu opens, so its items reflect the
            // selection at that moment.
            ControlMenusStates();
        }

        private void cmExecution_Popup(object sender, EventArgs e)
        {
            // Same refresh as the canvas context menu, for the execution context menu.
            ControlMenusStates();
        }

        private void cmLoop_Popup(object sender, EventArgs e)
        {
            bool bAreNoPageSelected = true;

            // The loop visits every page with no early exit; a single visible tab is enough to
            // clear the flag.
            foreach (UITabPage tab in uiTabDetails.TabPages)
            {
                if (tab.TabVisible)
                {
                    bAreNoPageSelected = false;
                }
            }
            if (bAreNoPageSelected)
            {
                // With no tab shown, the loop context menu is closed as soon as it opens, so it
                // only appears while a page is visible.
                cmLoop.Close();
            }
        }

        private void frmScenarioView_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // In Design mode the DataFiles and Variables registry subkeys kept under the
                // master view's ID are removed when the form closes.
                if (scenarioView == ScenarioViewMode.Design)
                {
                    registryMgr.DeleteSubKey(PaseoKeys.DataFiles, masterView.ID, true);
                    registryMgr.DeleteSubKey(PaseoKeys.Variables, masterView.ID, true);
                }
                else if (scenarioView == ScenarioViewMode.ExecutionMonitor)
                {
                    // The callback ExecutionMonitorDisposed is optional; it is only invoked when a handler was assigned.
                    if (ExecutionMonitorDisposed != null)
                    {
                        ExecutionMonitorDisposed(this);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is only written to the console, so cleanup failures never
                // propagate out of the close event.
                Console.WriteLine(ex.Message);
            }
        }

        private void frmScenarioView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // In Design mode the user may veto closing; in ExecutionMonitor mode the close always
            // proceeds after execution is stopped.
            switch (scenarioView)
            {
                case ScenarioViewMode.Design:
                    // The prompt only appears when IsModified is set, which tree changes and
                    // file-exchange edits do.
                    if (IsModified) 
                    {
                        DialogResult result = MessageBox.Show(
                            String.Format(resMgr.GetRessource("ScenarioDesigner.Questions.SaveScenarioBeforeClose"),ScenarioName),
                            Application.ProductName,
                            MessageBoxButtons.YesNoCancel,
                            MessageBoxIcon.Question);
                        switch (result)
                        {
                            case DialogResult.Yes:
                                try
                                {
                                    // If saving throws, the error is shown and Cancel is set, so
                                    // the form stays open and the unsaved work is not lost.
                                    SaveScenarioSheet();
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    e.Cancel = true;
                                }
                                break;
                            case DialogResult.No:
                                // No closes without saving.
                                e.Cancel = false;
                                break;
                            case DialogResult.Cancel:
                                // Cancel keeps the form open.
                                e.Cancel = true;
                                break;
                        }
                    }
                    break;
                case ScenarioViewMode.ExecutionMonitor:
                    // Execution is stopped with the UserClosing reason before the window goes
                    // away.
                    StopExecution(StopExecutionReason.UserClosing);
                    break;
            }
            if (scenarioView == ScenarioViewMode.ExecutionMonitor)
            {
                // The layout is saved with the same profile and prefix that frmScenarioView_Load
                // uses to reload it, so the monitor reopens with the user's panel arrangement.
                ControlTools.SaveLayout(this, uiPanelMgr, Program.ConnectedProfile, LAYOUT_FILE_PREFIX);
            }
            Application.DoEvents();
        }

        private void frmScenarioView_Load(object sender, EventArgs e)
        {
            if (setDefaultProperties)
            {
                // SetDefaultScenarioProperties runs only when setDefaultProperties is set.
                SetDefaultScenarioProperties();
            }
            // Menu states are set once on load, before the first popup or selection.
            ControlMenusStates();
            if (scenarioView == ScenarioViewMode.ExecutionMonitor)
            {
                // Only the execution monitor gets the headband and the saved panel layout, which
                // starts maximized.
                DisplayHeadband();
                ControlTools.LoadLayout(this, uiPanelMgr, Program.ConnectedProfile, LAYOUT_FILE_PREFIX, FormWindowState.Maximized);
            }
        }

        private void jcb_EnabledChanged(object sender, EventArgs e)
        {
            // Only command bars are handled; other senders are ignored.
            if (sender is UICommandBar)
            {
                UICommandBar jcb = (UICommandBar) sender;
                Console.WriteLine(jcb.Name);
                foreach (UICommand command in jcb.Commands)
                {
                    // Separators have no enabled state, so they are skipped.
                    if (command.CommandType != CommandType.Separator)
                    {
                        // The bar's command is looked up by key in uiCommandMgr, and that manager
                        // command gets the bar's enabled state, converted to an
                        // InheritableBoolean.
                        UICommand cmd = uiCommandMgr.Commands[command.Key];
                        cmd.Enabled = ControlTools.ConvertToInheritableBoolean(jcb.Enabled);
                        Console.WriteLine("{0}, Enabled = {1}", cmd.Key, cmd.Enabled);
                    }
                }
            }
        }

        private void productHeadband_Click(object sender, EventArgs e)
        {
            // The tooltip text of the headband is passed straight to Process.Start.
            Process.Start(toolTipView.GetToolTip(productHeadband));
        }

        private void tvNavigationTree_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // WinForms gives a null Label when the edit was cancelled, so ManageRename runs only
            // for a real new label.
            if (e.Label != null)
            {
                // ManageRename's result becomes CancelEdit: true rejects the typed label and the
                // node keeps its old text.
                e.CancelEdit = ManageRename(e.Node, e.Label, false);
            }
        }

        private void tvNavigationTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null)
            {
                // Canvas selection is cleared and menu states refreshed before the node type is
                // examined, so every type, even an unhandled one, starts from an empty selection.
                currentAddFlow.DeselectAllNodes();
                ControlMenusStates();
                // The tree node's Tag is cast to NavigationNode, so every node in this tree needs
                // one there.
                NavigationNode navNode = (NavigationNode)e.Node.Tag;
                switch (navNode.Type)
                {
                    case PaseoObjectType.Scenario:
                        // A scenario node shows the master tab and filters by that node.
                        MakeTabPageVisible(masterView.ID);
                        ApplyFilter(e.Node);
                        break;
                    case PaseoObjectType.Loop:
                    case PaseoObjectType.Treatment:
                        // Loops and treatments live on a canvas: the canvas ID picks the tab to
                        // show and the unique node is the item to scroll to.
                        string addFlowID = GetPaseoAddFlowID(navNode);
                        UniqueNode foundNode = GetUniqueNode(navNode);

                        // When no matching canvas node exists, nothing changes.
                        if (foundNode != null)
                        {
                            MakeTabPageVisible(addFlowID);
                            if (!foundNode.IsInView)
                            {
                                // The node is scrolled only when it is not already in view;
                                // DoEvents then lets the canvas repaint right away.
                                foundNode.BringIntoView();
                                Application.DoEvents();
                            }
                        }
                        break;
                    case PaseoObjectType.DataFile:
                        // A data file only changes the filter; the visible tab stays as it is.
                        ApplyFilter(e.Node);
                        break;
                }
            }
        }

        private void tvNavigationTree_HasChanged(object sender, EventArgs e)
        {
            // Any change in the navigation tree marks the scenario modified, which triggers the
            // save prompt when the form closes.
            this.IsModified = true;
        }

        private void tvNavigationTree_NavigationTreeQuery(object sender, NavigationNode navigationNode, CommandEventArgs e)
        {
            // The canvas node matching the tree item becomes the sole selection before dispatch,
            // because commands such as rename, properties or delete act on
            // currentAddFlow.SelectedItem.
            UniqueNode node = GetUniqueNode(navigationNode);
            currentAddFlow.DeselectAllNodes();
            currentAddFlow.SelectedItem = node;
            // The tree's command arguments go through the same dispatcher as menu clicks, so a
            // tree context command acts as if chosen from the canvas menu.
            uiCommandMgr_CommandClick(this,e);
        }

        private void uiCommandMgr_CommandClick(object sender, CommandEventArgs e)
        {
            switch (e.Command.Key)
            {
                #region mnuClearXYZ
                case "mnuClear":
                    // Clearing an empty canvas does nothing, so AfterDeleteNodes runs only when
                    // nodes were actually removed.
                    if (currentAddFlow.Nodes.Count > 0)
                    {
                        currentAddFlow.DeleteAll();
                        AfterDeleteNodes();
                    }
                    break;
                #endregion
                #region mnuClose
                case "mnuClose":
                    Close();
                    break;
                #endregion
                #region mnuCloseAllLoopPages
                case "mnuCloseAllLoopPagesButThis":
                    CloseAllLoopPagesButThis();
                    break;
                case "mnuCloseAllLoopPages":
                    // Every tab is hidden, including the master view's, and the tree selection is
                    // cleared to match.
                    foreach (UITabPage page in uiTabDetails.TabPages)
                    {
                        page.TabVisible = false;
                        page.Visible = false;
                    }
                    tvNavigationTree.SelectedNode = null;
                    break;
                #endregion
                #region mnuCloseLoopPage
                case "mnuCloseLoopPage":
                    string key = null;
                    // The key of the selected tab is found by scanning the pages; if no page
                    // matches, key stays null and nothing is hidden.
                    foreach (UITabPage page in uiTabDetails.TabPages)
                    {
                        if (page == uiTabDetails.SelectedTab)
                        {
                            key = page.Key;
                        }
                    }
                    if (key != null)
                    {
                        uiTabDetails.TabPages[key].TabVisible = false;
                        uiTabDetails.TabPages[key].Visible = false;
                        // Closing the master tab also clears the tree selection.
                        if (key == tpPageMasterView.Key)
                        {
                            tvNavigationTree.SelectedNode = null;
                        }
                    }
                    break;
                #endregion
                #region mnuCompileScenario
                case "mnuCompileScenario":
                    // The result is kept in the isValid field; mnuExecutionMonitor sets it the
                    // same way before opening the monitor.
                    isValid = ValidateScenario(true);
                    if (isValid)
                    {
                        MessageBox.Show(String.Format(resMgr.GetRessource("ScenarioDesigner.Validation.Succeeded"), scenarioCmd.Scenario.Name), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(String.Format(resMgr.GetRessource("ScenarioDesigner.Validation.Failed"), scenarioCmd.Scenario.Name), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                #endregion
                #region mnuCopy
                case "mnuCopy":
                    // Copy, cut and delete act only in Design mode and when a canvas is current.
                    if (currentAddFlow != null && scenarioView == ScenarioViewMode.Design)
                    {
                        // Copied nodes and the source canvas ID go into the program-wide
                        // DesignerClipBoard, so they can be pasted into another canvas;
                        // ControlPasteMenu then runs.
                        Program.DesignerClipBoard.CopiedNodes = currentAddFlow.Copy();
                        Program.DesignerClipBoard.SourceScenario = currentAddFlow.ID;
                        ControlPasteMenu();
                    }
                    break;
                #endregion
                #region mnuCut
                case "mnuCut":
                    if (currentAddFlow != null && scenarioView == ScenarioViewMode.Design)
                    {
                        // Cut stores its nodes in the same clipboard, then AfterDeleteNodes runs
                        // because the nodes left the canvas.
                        Program.DesignerClipBoard.CopiedNodes = currentAddFlow.Cut();
                        AfterDeleteNodes();
                    }
                    break;
                #endregion
                #region mnuDelete
                case "mnuDelete":
                    if (currentAddFlow != null && scenarioView == ScenarioViewMode.Design)
                    {
                        currentAddFlow.DeleteSelectedItems();
                        AfterDeleteNodes();
                    }
                    break;
                #endregion
                #region mnuDeleteAllBreakpoints
                case "mnuDeleteAllBreakpoints":
                    // Only treatment nodes on the current canvas carry breakpoints here; other
                    // node types are skipped, and the canvas is invalidated so it redraws.
                    foreach (UniqueNode node in currentAddFlow.Nodes)
                    {
                        if (node is TreatmentNode)
                        {
                            TreatmentNode treatment = (TreatmentNode)node;
                            treatment.BreakPoint.Enabled = false;
                        }
                    }
                    currentAddFlow.Invalidate();
                    break;
                #endregion
                #region mnuDisable
                case "mnuDisable":
                    ChangeStatus(PaseoStatus.Disable);
                    break;
                #endregion
                #region mnuEnable
                case "mnuEnable":
                    // The master canvas goes back to Standby and any loop canvas to Waiting. For
                    // example, enabling a node on a loop canvas gives it Waiting, matching the
                    // state items shown by uiCommandMgr_CommandPopup.
                    PaseoStatus status = PaseoStatus.Standby;
                    if (!currentAddFlow.IsMaster)
                    {
                        status =  PaseoStatus.Waiting;
                    }
                    ChangeStatus(status);
                    break;
                #endregion
                #region mnuExecutionMonitor
                case "mnuExecutionMonitor":
                    isValid = ValidateScenario(true);
                    if (isValid)
                    {
                        // The monitor callback ExecutionMonitorOpened is only invoked when the scenario validates and a
                        // handler is assigned.
                        if (ExecutionMonitorOpened != null)
                        {
                            ExecutionMonitorOpened(this);
                        }
                    }
                    break;
                #endregion
                #region mnuFileExchangeGet and mnuFileExchangePut
                case "mnuFileExchangeGet":
                case "mnuFileExchangePut":
                    // The mode defaults to Put and switches to Get only for the get command.
                    FileExchangeMode status_fxc = FileExchangeMode.Put;
                    if (e.Command.Key == "mnuFileExchangeGet")
                    {
                        status_fxc = FileExchangeMode.Get;
                    }
                    frmFileExchange fileEx = new frmFileExchange(
                        status_fxc,
                        scenarioCmd.Scenario.ID, 
                        scenarioCmd.Footer.FileExchangeList);

                    // The list is replaced, and the scenario marked modified, only when the dialog
                    // returns OK; otherwise the footer keeps its previous list.
                    DialogResult result = fileEx.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        scenarioCmd.Footer.FileExchangeList = fileEx.FilesList;
                        this.IsModified = true;
                    }
                    break;
                #endregion
                #region mnuImplement
                case "mnuImplement":
                    if (currentAddFlow != null)
                    {
                        // A treatment opens its wrapper implementation, a loop opens its detail
                        // page, and any other selection does nothing.
                        if (currentAddFlow.SelectedItem is TreatmentNode)
                        {
                            ImplementWrapper((TreatmentNode) currentAddFlow.SelectedItem);
                        }
                        else if (currentAddFlow.SelectedItem is LoopNode)
                        {
                            ShowLoopDetails((LoopNode) currentAddFlow.SelectedItem);
                        }
                    }
                    break;
                #endregion
                #region mnuNodeProperties
                case "mnuNodeProperties":
                    // Properties apply only to a node; a selected link or nothing selected is
                    // ignored.
                    if (currentAddFlow.SelectedItem != null &&
                        currentAddFlow.SelectedItem is Node)
                    {
                        ShowNodeProperties();
                    }
                    break;
                #endregion
                #region mnuPause
                case "mnuPause":
                    PauseExecution();
                    break;
                #endregion
                #region mnuPlay
                case "mnuPlay":
                    // Play and step-by-step share StartExecution and differ only in the
                    // ExecutionMode passed.
                    StartExecution(ExecutionMode.Drived);
                    break;
                #endregion
                #region mnuPlayStepByStep
                case "mnuPlayStepByStep":
                    StartExecution(ExecutionMode.StepByStep);
                    break;
                #endregion
                #region mnuPaste
                case "mnuPaste":
                    // The whole clipboard is passed, including the source canvas ID set by copy.
                    currentAddFlow.Paste(Program.DesignerClipBoard);
                    break;
                #endregion
                #region mnuPrintReport
                case "mnuPrintReport":
                    webLogViewer.ShowPrintDialog();
                    break;
                #endregion
                #region mnuRefresh
                case "mnuRefresh":
                    // Refresh and stop both go out through SendSystemCommand with different task
                    // types.
                    SendSystemCommand(PaseoTaskType.Refresh);
                    break;
                #endregion
                #region mnuRename
                case "mnuRename":
                    // Rename starts in-place label editing on the selected node only.
                    if (currentAddFlow.SelectedItem != null &&
                        currentAddFlow.SelectedItem is Node)
                    {
                        Node node = (Node) currentAddFlow.SelectedItem;
                        node.BeginEdit();
                    }
                    break;
                #endregion
                #region mnuSaveReportAs
                case "mnuSaveReportAs":
                    // In the Free edition both report commands show the not-available dialog
                    // instead of generating documentation.
                    if (registryMgr.ProductEdition == PaseoEditions.Free)
                    {
                        frmNotAvailable msgNA = new frmNotAvailable();
                        msgNA.ShowDialog();
                    }
                    else
                    {
                        GenerateScenarioDocumentation(DocumentationType.Execution);
                    }
                    break;
                #endregion
                #region mnuSelectAll
                case "mnuSelectAll":
                    if (currentAddFlow != null)
                    {
                        currentAddFlow.SelectAllNodes();
                    }
                    break;
                #endregion
                #region mnuShowFormulas
                case "mnuShowFormulas":
                    // Formulas are shown only when the command's checked state is exactly True.
                    masterView.ShowLinkFormulas = e.Command.Checked == InheritableBoolean.True;
                    break;
                #endregion
                #region mnuShowNoteNodes
                case "mnuShowNoteNodes":
                    // An unchecked command hides note nodes; the same setting is copied to each
                    // loop canvas so all views match the master.
                    masterView.HideNoteNodes = e.Command.Checked == InheritableBoolean.False;
                    foreach (PaseoAddFlow addFlow in masterView.LoopAddFlows.Values)
                    {
                        addFlow.HideNoteNodes = masterView.HideNoteNodes;
                    }
                    break;
                #endregion
                #region mnuState...
                case "mnuStateComplete":
                    ChangeStatus(PaseoStatus.Complete);
                    break;
                case "mnuStateDisable":
                    ChangeStatus(PaseoStatus.Disable);
                    break;
                case "mnuStateError":
                    ChangeStatus(PaseoStatus.Error);
                    break;
                case "mnuStateStandBy":
                    ChangeStatus(PaseoStatus.Standby);
                    break;
                case "mnuStateWaiting":
                    ChangeStatus(PaseoStatus.Waiting);
                    break;
                #endregion
                #region mnuStop
                case "mnuStop":
                    SendSystemCommand(PaseoTaskType.Stop);
                    break;
                #endregion
                #region mnuHide and mnuShow
                case "mnuHide":
                case SHOW_COMMAND_KEY_PREFIX:
                    // The command's Tag, converted with Convert.ToBoolean, says whether the
                    // selected links' formulas become visible or hidden.
                    currentAddFlow.SetSelectedLinksFormulasVisible(Convert.ToBoolean(e.Command.Tag));
                    break;
                #endregion
                #region mnuViewAllReport
                case "mnuViewAllReport":
                    if (registryMgr.ProductEdition == PaseoEditions.Free)
                    {
                        frmNotAvailable msgNA = new frmNotAvailable();
                        msgNA.ShowDialog();
                    }
                    else
                    {
                        // Unlike Save Report As, this passes the system temp folder as the output
                        // location.
                        GenerateScenarioDocumentation(DocumentationType.Execution, Path.GetTempPath());
                    }
                    break;
                #endregion
                #region mnuViewTreatmentLog
                case "mnuViewTreatmentLog":
                    ViewTreatmentLog();
                    break;
                #endregion
                #region mnuToggleBreakpoint
                case "mnuToggleBreakpoint":
                    // Each selected treatment flips its own breakpoint. For example, with one
                    // treatment on and one off, the first turns off and the second on.
                    foreach (Item item in currentAddFlow.SelectedItems)
                    {
                        if (item is TreatmentNode)
                        {
                            TreatmentNode treatment = (TreatmentNode) item;
                            treatment.BreakPoint.Enabled = !treatment.BreakPoint.Enabled;
                        }
                    }
                    currentAddFlow.Invalidate();
                    break;
                #endregion
                #region mnuWrapperHelp
                case "mnuWrapperHelp":
                    ShowWrapperHelp();
                    break;
                #endregion
                #region mnuRealTimeTracking and mnuShowDetails
                // These keys have their own case so they never reach the prefix checks in default.
                case "mnuRealTimeTracking":
                case "mnuShowDetails":
                    break;
                #endregion
                default:
                    // Keys that start with the show prefix (other than the bare prefix, handled
                    // above) go to ShowCommandClicked; keys starting with the automatic-layout
                    // prefix go to AutomaticLayout. Anything else is ignored.
                    if (e.Command.Key.Substring(0,SHOW_COMMAND_KEY_PREFIX.Length) == SHOW_COMMAND_KEY_PREFIX)
                    {
                        ShowCommandClicked(e.Command);
                    }
                    else if (e.Command.Key.Substring(0, AUTOMATIC_LAYOUT_COMMAND_KEY_PREFIX.Length) == AUTOMATIC_LAYOUT_COMMAND_KEY_PREFIX)
                    {
                        AutomaticLayout(e.Command);
                    }
                    break;
            }
        }

        private void uiCommandMgr_CommandPopup(object sender, CommandEventArgs e)
        {
            Console.WriteLine(e.Command.Key);
            // Which state items appear depends on the focused control: the master view offers
            // Standby, a loop canvas offers Waiting, and anything else hides the state submenu.
            if (this.ActiveControl != null)
            {
                if (ActiveControl == masterView)
                {
                    mnuStateStandBy.Visible = ControlTools.ConvertToInheritableBoolean(true);
                    mnuStateWaiting.Visible = ControlTools.ConvertToInheritableBoolean(false);
                    mnuStateChangers.Visible = ControlTools.ConvertToInheritableBoolean(true);
                }
                else if (ActiveControl.GetType() ==  typeof(PaseoAddFlow))
                {
                    mnuStateStandBy.Visible = ControlTools.ConvertToInheritableBoolean(false);
                    mnuStateWaiting.Visible = ControlTools.ConvertToInheritableBoolean(true);
                    mnuStateChangers.Visible = ControlTools.ConvertToInheritableBoolean(true);
                }
                else 
                {
                    mnuStateChangers.Visible = ControlTools.ConvertToInheritableBoolean(false);
                }
            }
            else
            {
                mnuStateChangers.Visible = ControlTools.ConvertToInheritableBoolean(false);
            }
        }

        private void uiPanelDetails_VisibleChanged(object sender, EventArgs e)
        {
            // The Show Details command's check follows whether the details panel is open.
            mnuShowDetails.Checked = ControlTools.ConvertToInheritableBoolean(!uiPanelDetails.Closed);
            if (uiPanelDetails.Closed)
            {
                // Once the details panel is closed, the master view becomes the current canvas, so
                // commands no longer target a loop canvas that can't be seen.
                CurrentAddFlow = masterView;
            }
        }

        private void uiPanelMgr_PanelClosedChanged(object sender, PanelActionEventArgs e)
        {
            // Commands whose Tag holds a panel act as toggles for it; when that panel opens or
            // closes, the matching command's check follows.
            foreach (UICommand command in uiCommandMgr.Commands)
            {
                if (command.Tag != null && command.Tag is UIPanelBase)
                {
                    UIPanelBase uiPanel = (UIPanelBase) command.Tag;
                    if (uiPanel.Equals(e.Panel))
                    {
                        command.IsChecked = !e.Panel.Closed;
                    }
                }
            }
        }

        private void uiPanelNavigation_VisibleChanged(object sender, EventArgs e)
        {
            // The navigation panel starts closed: it is closed the first time its visibility
            // changes, and stays as the user sets it from then on.
            uiPanelNavigation.VisibleChanged -= uiPanelNavigation_VisibleChanged;
            uiPanelNavigation.Closed = true;
        }

        private void uiTabDetails_SelectedTabChanged(object sender, TabEventArgs e)
        {
            // Tab changes are ignored while the tab control is hidden.
            if (!this.uiTabDetails.Visible)
            {
                return;
            }
            // Only a page whose first control is a PaseoAddFlow changes the current canvas.
            if (e.Page != null && e.Page.Controls[0] != null && e.Page.Controls[0] is PaseoAddFlow)
            {
                CurrentAddFlow = (PaseoAddFlow) e.Page.Controls[0];
                // Focusing the canvas makes it the ActiveControl, which uiCommandMgr_CommandPopup
                // reads to decide which state items to show.
                this.ActiveControl = currentAddFlow;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The variables spy list is disposed explicitly, along with the designer
                // components, before the base class disposes the form.
                lvVariablesSpy.Dispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
