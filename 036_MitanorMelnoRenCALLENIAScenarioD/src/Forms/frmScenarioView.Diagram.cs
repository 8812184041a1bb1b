using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

using Janus.Windows.EditControls;
using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Dock;
using Janus.Windows.UI.Tab;

using Lassalle.Flow;

using Mitanor.Controls.AddFlow;
using Mitanor.Controls.Buttons;
using Mitanor.Controls.EditBox.Network;
using Mitanor.Controls.Picture;
using Mitanor.Controls.Toolbox;

using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.ToolBox;
using Mitanor.MelnoRen.XML;

namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms
{
	public partial class frmScenarioView : Form
	{
		/// <summary>
		/// Raised before the node properties are cleared in the designer view.
		/// </summary>
		public event EventHandler BeforeCleanProperties;

		#region Construction steps

		private void InitializeText()
		{
			// Each command takes the text of its "ScenarioDesigner.Menus.<key without mnu>"
			// resource; commands without one keep their designer text, without the brackets.
			foreach (UICommand command in this.uiCommandMgr.Commands)
			{
				string text = command.Key.StartsWith("mnu") ? this.resMgr.GetRessource("ScenarioDesigner.Menus." + command.Key.Substring(3)) : null;
				command.Text = text ?? command.Text.Trim('<', '>');
			}
			this.uiPanelVariables.Text = this.resMgr.GetRessource("ScenarioDesigner.Dock.Variables");
			this.uiPanelNavigation.Text = this.resMgr.GetRessource("ScenarioDesigner.Dock.Navigation");
			this.uiPanelProperties.Text = this.resMgr.GetRessource("ScenarioDesigner.Dock.Properties");

			// A new sheet is named after the new-scenario resource until it is saved or renamed.
			this.scenarioName = this.resMgr.GetRessource("ScenarioDesigner.Scenario.New");
			this.scenarioCmd.Scenario.Name = this.scenarioName;
			this.tvNavigationTree.ScenarioName = this.scenarioName;
			this.tpPageMasterView.Text = this.scenarioName;
			this.Text = SetFormText();
		}

		private void InitializeMenus()
		{
			this.mnuShowNavigationTree.Tag = this.uiPanelNavigationTree;
			this.mnuShowVariables.Tag = this.uiPanelVariables;
			this.mnuShowProperties.Tag = this.uiPanelProperties;
			this.mnuShowLog.Tag = this.uiPanelLog;
			this.mnuShowDetails.Tag = this.uiPanelDetails;

			// The execution bars and panels belong to the monitor view; the edit bar to the
			// designer view.
			bool monitor = this.scenarioView == ScenarioViewMode.ExecutionMonitor;
			this.jcbCommands.Visible = monitor;
			this.jcbCommunication.Visible = monitor;
			this.jcbExecutionMenu.Visible = monitor;
			this.jcbMenu.Visible = !monitor;
			this.jcbStandard.Visible = !monitor;
			this.uiPanelGroupExecutionSpy.Closed = !monitor;
			this.tvNavigationTree.ScenarioView = this.scenarioView;
		}

		private void InitializePaseoAddFlow(PaseoAddFlow flow)
		{
			flow.Preferences = Program.DesignerPreferences;
			flow.ScenarioView = this.scenarioView;
			flow.AfterAddTreatmentNode += new UniqueNodeEventHandler(genericAddFlow_AfterAddTreatmentNode);
			flow.AfterAddLoopNode += new UniqueNodeEventHandler(genericAddFlow_AfterAddLoopNode);
			flow.AfterSelect += delegate { ControlMenusStates(); };
			flow.AfterEdit += delegate(object sender, ItemEventArgs e) { AfterEditNode(e.Item as UniqueNode); };
			this.uiCommandMgr.SetContextMenu(flow, this.scenarioView == ScenarioViewMode.Design ? this.cmAddFlow : this.cmExecution);
		}

		internal static readonly int[] ZoomLevels = { 25, 50, 75, 100, 125, 150, 200 };

		/// <summary>
		/// Creates the controls the command bars, panels and status bar host.
		/// </summary>
		private void ManageControls()
		{
			this.lblIP = new Label();
			this.lblIP.AutoSize = true;
			this.lblIP.Text = "IP";
			this.piaScenarioTarget = new PaseoIPAdress();
			this.btnChooseTarget = new SysarelEllipsisButton();
			this.btnChooseTarget.Size = new Size(20, 20);
			this.btnChooseTarget.CommonDialogType = CommonDialogSelection.NetworkBrowser;
			this.btnChooseTarget.Click += new EventHandler(btnChooseTarget_Click);
			this.lblPort = new Label();
			this.lblPort.AutoSize = true;
			this.lblPort.Text = "Port";
			this.txtPort = new Janus.Windows.GridEX.EditControls.NumericEditBox();
			this.txtPort.Width = 80;
			this.txtPort.Value = NetworkTools.GetPaseoComEnginePort();
			this.cbZoomLevels = new UIComboBox();
			this.cbZoomLevels.Width = 70;
			foreach (int zoom in ZoomLevels)
			{
				this.cbZoomLevels.Items.Add(new UIComboBoxItem(zoom + " %", zoom));
			}
			this.cbZoomLevels.SelectedValue = this.currentAddFlow.ZoomLevel;
			this.cbZoomLevels.SelectedValueChanged += new EventHandler(cbZoomLevels_SelectedValueChanged);
			SetCommandControl(this.mnuLabelIP, this.lblIP);
			SetCommandControl(this.mnuIPAddress, this.piaScenarioTarget);
			SetCommandControl(this.mnuChooseTarget, this.btnChooseTarget);
			SetCommandControl(this.mnuLabelPort, this.lblPort);
			SetCommandControl(this.mnuPortValue, this.txtPort);
			SetCommandControl(this.mnuZoomLevel, this.cbZoomLevels);

			this.webProperties = new WebBrowser();
			this.webProperties.Dock = DockStyle.Fill;
			this.uiPanelPropertiesContainer.Controls.Add(this.webProperties);
			this.webLogViewer = new WebBrowser();
			this.webLogViewer.Dock = DockStyle.Fill;
			this.uiPanelLogContainer.Controls.Add(this.webLogViewer);
			this.smallFlow = new SysarelSmallFlow();
			this.smallFlow.Dock = DockStyle.Fill;
			this.uiPanelNavigationContainer.Controls.Add(this.smallFlow);
			this.papGear = new SysarelAnimatedPicture();
			this.papGear.Images = this.ilGear;
			this.papGear.Size = new Size(16, 16);
			this.uiStatusBarExecution.Panels["sbpImage"].Control = this.papGear;
		}

		private static void SetCommandControl(UICommand command, Control control)
		{
			command.CommandType = CommandType.ControlContainer;
			command.Control = control;
		}

		#endregion

		#region Menus

		private void ControlMenusStates()
		{
			bool design = this.scenarioView == ScenarioViewMode.Design;
			bool hasSelection = this.currentAddFlow != null && this.currentAddFlow.SelectedItem != null;
			bool nodeSelected = hasSelection && this.currentAddFlow.SelectedItem is UniqueNode;
			InheritableBoolean edit = ControlTools.ConvertToInheritableBoolean(design && hasSelection);
			this.mnuCut.Enabled = edit;
			this.mnuCopy.Enabled = edit;
			this.mnuDelete.Enabled = edit;
			this.mnuRename.Enabled = ControlTools.ConvertToInheritableBoolean(design && nodeSelected);
			this.mnuImplement.Enabled = ControlTools.ConvertToInheritableBoolean(design && nodeSelected);
			this.mnuNodeProperties.Enabled = ControlTools.ConvertToInheritableBoolean(nodeSelected);
			this.mnuWrapperHelp.Enabled = ControlTools.ConvertToInheritableBoolean(hasSelection && this.currentAddFlow.SelectedItem is TreatmentNode);
			this.mnuClear.Enabled = ControlTools.ConvertToInheritableBoolean(design && this.currentAddFlow != null && this.currentAddFlow.Nodes.Count > 0);
			ControlPasteMenu();
		}

		/// <summary>
		/// Paste is possible in the designer view when the clipboard holds nodes.
		/// </summary>
		internal void ControlPasteMenu()
		{
			this.mnuPaste.Enabled = ControlTools.ConvertToInheritableBoolean(
				this.scenarioView == ScenarioViewMode.Design && Program.DesignerClipBoard != null && Program.DesignerClipBoard.CountNodes > 0);
		}

		internal void DisablePasteMenu()
		{
			this.mnuPaste.Enabled = InheritableBoolean.False;
		}

		/// <summary>
		/// Locks the sheet for a profile without write rights.
		/// </summary>
		internal void DisableModification()
		{
			foreach (UICommand command in new UICommand[] { this.mnuCut, this.mnuPaste, this.mnuDelete, this.mnuClear, this.mnuRename, this.mnuImplement,
				this.mnuEnable, this.mnuDisable, this.mnuFileExchange })
			{
				command.Enabled = InheritableBoolean.False;
			}
			this.masterView.AllowDrop = false;
		}

		private void DisplayHeadband()
		{
			this.productHeadband = new PictureBox();
			this.productHeadband.Image = IconsToolbox.LoadImageFromGallery(string.Format("{0}.Headband.Large", this.registryMgr.ProductSubEdition.ToString()));
			if (this.productHeadband.Image != null)
			{
				ParamManager pm = new ParamManager();
				XmlGroup pDesigner = (XmlGroup)pm.GetParameters(new string[] { "PaseoScenarioDesigner" })["PaseoScenarioDesigner"];
				this.toolTipView.SetToolTip(this.productHeadband, pDesigner["MitaNorWebSiteAddress"].Value);
				this.productHeadband.Size = this.productHeadband.Image.Size;
				this.productHeadband.BackColor = Color.Transparent;
				this.TopRebar1.Controls.Add(this.productHeadband);
				this.productHeadband.Location = new Point(this.TopRebar1.Width - this.productHeadband.Width - 5, 5);
				this.productHeadband.Anchor = AnchorStyles.Top | AnchorStyles.Right;
				this.productHeadband.Cursor = Cursors.Hand;
				this.productHeadband.Click += new EventHandler(productHeadband_Click);
				this.productHeadband.BringToFront();
			}
		}

		private void AutomaticLayout(UICommand command)
		{
			// Places the nodes of the current diagram on a grid, in their order.
			int columns = Math.Max(1, (int)Math.Sqrt(this.currentAddFlow.Nodes.Count));
			int i = 0;
			foreach (Node node in this.currentAddFlow.Nodes)
			{
				if (!(node is NoteNode))
				{
					node.Location = new PointF(SPACE_VALUE + (i % columns) * (UniqueNode.DEFAULT_WIDTH + 2 * SPACE_VALUE),
						SPACE_VALUE + (i / columns) * (UniqueNode.DEFAULT_HEIGHT + 2 * SPACE_VALUE));
					i++;
				}
			}
			this.IsModified = true;
			RefreshSmallFlow();
		}

		private void AutoRedrawLinks(UniqueNode node, string oldFormula)
		{
			// The formulas of the links reaching the edited node are computed again from their origin;
			// the node keeps the condition that the dialog gave it (oldFormula).
			foreach (Link link in node.InLinks)
			{
				PaseoDefLink defLink = link.Tag as PaseoDefLink;
				if (defLink != null && link.Org is UniqueNode)
				{
					defLink.ComputeFormula(((UniqueNode)link.Org).Text);
					// A link without model shows the condition of the node that it reaches.
					if (defLink.Type == LinkModelType.None)
						link.Text = oldFormula;
					else if (this.currentAddFlow.ShowLinkFormulas)
						link.Text = defLink.Formula;
				}
			}
			this.IsModified = true;
			this.currentAddFlow.Invalidate();
		}

		private void RefreshSmallFlow()
		{
			if (this.masterDesigner != null)
			{
				this.masterDesigner.RefreshSmallFlow();
			}
			else if (this.currentAddFlow != null)
			{
				Image thumbnail = this.currentAddFlow.ExportMetafile(false, true, true, true, false);
				ControlTools.UpdateSmallFlow(this.smallFlow, thumbnail, this.currentAddFlow.BackColor, this.currentAddFlow.ClientSize, this.currentAddFlow.ScrollPosition, this.currentAddFlow.Zoom.X);
			}
		}

		#endregion

		#region Diagram and navigation

		private void genericAddFlow_AfterAddTreatmentNode(object sender, UniqueNodeEventArgs e)
		{
			AfterAddNode(e.UniqueNode, PaseoObjectType.Treatment);
		}

		private void genericAddFlow_AfterAddLoopNode(object sender, UniqueNodeEventArgs e)
		{
			AfterAddNode(e.UniqueNode, PaseoObjectType.Loop);
		}

		/// <summary>
		/// A node added by the user gets a name not yet used in the scenario and a place in the
		/// navigation tree.
		/// </summary>
		private void AfterAddNode(UniqueNode node, PaseoObjectType type)
		{
			node.Text = this.namesIndexor.GetNewFileName(node.Text);
			this.namesIndexor.DeclareFileName(node.Text);
			this.tvNavigationTree.AddNavigationTreeNode(this.tvNavigationTree.RootNode, node.Text, type, node.UniqueIdentifierString);
			UpdateNodeVariables();
			this.IsModified = true;
			RefreshSmallFlow();
			DisplayTreatmentsCount();
		}

		/// <summary>
		/// Each treatment and loop of the sheet owns the variables that conditions read, named
		/// "node.property" and scoped to the node: Status and HasResult of a treatment, Status and
		/// Iteration of a loop. Those of nodes no longer on the sheet go; the registry is written again.
		/// </summary>
		private void UpdateNodeVariables()
		{
			ArrayList names = new ArrayList();
			foreach (PaseoAddFlow flow in AllFlows())
			{
				foreach (Node node in flow.Nodes)
				{
					if (node is TreatmentNode)
					{
						AddNodeVariable(names, node.Text + ".Status", ((TreatmentNode)node).Status.ToString(), PaseoCustomType.System, PaseoScope.Treatment);
						AddNodeVariable(names, node.Text + ".HasResult", "false", PaseoCustomType.Boolean, PaseoScope.Treatment);
					}
					else if (node is LoopNode)
					{
						AddNodeVariable(names, node.Text + ".Status", ((LoopNode)node).Status.ToString(), PaseoCustomType.System, PaseoScope.Loop);
						AddNodeVariable(names, node.Text + ".Iteration", "0", PaseoCustomType.Numeric, PaseoScope.Loop);
					}
				}
			}
			VariableCollection variables = this.scenarioCmd.Scenario.Variables;
			for (int i = variables.Count - 1; i >= 0; i--)
			{
				Variable variable = variables[i];
				if ((variable.Scope == PaseoScope.Treatment || variable.Scope == PaseoScope.Loop) && VariableExtractor.GetPropertyName(variable.Name) != string.Empty && !names.Contains(variable.Name))
					variables.Remove(variable);
			}
			UpdateVariablesInRegistry();
			if (this.masterDesigner != null)
				this.masterDesigner.UpdateVariableManager(true);
		}

		private void AddNodeVariable(ArrayList names, string name, string value, PaseoCustomType type, PaseoScope scope)
		{
			names.Add(name);
			if (this.scenarioCmd.Scenario.Variables[name] == null)
			{
				Variable variable = new Variable(name, value, type, scope);
				variable.ReadOnly = true;
				this.scenarioCmd.Scenario.Variables.Add(variable);
			}
		}

		private IEnumerable AllFlows()
		{
			ArrayList flows = new ArrayList();
			flows.Add(this.masterView);
			flows.AddRange(this.masterView.LoopAddFlows.Values);
			return flows;
		}

		private UniqueNode GetUniqueNode(NavigationNode navigationNode)
		{
			foreach (PaseoAddFlow flow in AllFlows())
			{
				foreach (Node node in flow.Nodes)
				{
					if (node is UniqueNode && ((UniqueNode)node).UniqueIdentifierString == navigationNode.ID)
						return (UniqueNode)node;
				}
			}
			return null;
		}

		/// <summary>
		/// After Delete, Cut or Clear: the diagram and tab of a deleted loop go, and so do the
		/// navigation tree's nodes that no diagram holds any more, their names and the variables of
		/// the deleted nodes; the sheet is modified.
		/// </summary>
		private void AfterDeleteNodes()
		{
			bool removed;
			do
			{
				removed = false;
				foreach (string key in new ArrayList(this.masterView.LoopAddFlows.Keys))
				{
					if (!HoldsNode(key))
					{
						this.masterView.LoopAddFlows.Remove(key);
						this.uiTabDetails.TabPages.Remove(this.uiTabDetails.TabPages[key]);
						removed = true;
					}
				}
			} while (removed);
			RemoveDeletedNodes(this.tvNavigationTree.RootNode);
			UpdateNodeVariables();
			this.IsModified = true;
			DisplayTreatmentsCount();
		}

		private bool HoldsNode(string uniqueId)
		{
			foreach (PaseoAddFlow flow in AllFlows())
			{
				if (flow[uniqueId] != null)
					return true;
			}
			return false;
		}

		private void RemoveDeletedNodes(TreeNode parent)
		{
			foreach (TreeNode child in new ArrayList(parent.Nodes))
			{
				NavigationNode nn = (NavigationNode)child.Tag;
				if ((nn.Type == PaseoObjectType.Treatment || nn.Type == PaseoObjectType.Loop) && !HoldsNode(nn.ID))
				{
					ReleaseNames(child);
					child.Remove();
				}
				else
					RemoveDeletedNodes(child);
			}
		}

		private void ReleaseNames(TreeNode removed)
		{
			this.namesIndexor.RemoveFileName(removed.Text);
			foreach (TreeNode child in removed.Nodes)
				ReleaseNames(child);
		}

		/// <summary>
		/// The status bar's count is that of the scenario's treatments, filled from the diagrams.
		/// </summary>
		private void DisplayTreatmentsCount()
		{
			this.masterView.CompleteScenario(this.scenarioCmd.Scenario);
			if (this.masterDesigner != null)
				this.masterDesigner.DisplayScenarioInformations();
		}

		private string GetPaseoAddFlowID(NavigationNode navigationNode)
		{
			UniqueNode node = GetUniqueNode(navigationNode);
			if (node != null && node.AddFlow is PaseoAddFlow)
				return ((PaseoAddFlow)node.AddFlow).ID;
			return this.masterView.ID;
		}

		private NavigationNodeCollection FindNodesToShow(TreeNode selectedNode, bool recursive)
		{
			NavigationNodeCollection nodes = new NavigationNodeCollection();
			AddNodesToShow(nodes, selectedNode, recursive);
			return nodes;
		}

		private void AddNodesToShow(NavigationNodeCollection nodes, TreeNode treeNode, bool recursive)
		{
			foreach (TreeNode child in treeNode.Nodes)
			{
				NavigationNode nn = child.Tag as NavigationNode;
				if (nn != null && (nn.Type == PaseoObjectType.Treatment || nn.Type == PaseoObjectType.Loop))
					nodes.Add(nn.Name, nn.Type, nn.ID);
				if (recursive)
					AddNodesToShow(nodes, child, true);
			}
		}

		private string GetLoopTabPageName(string loopName)
		{
			return loopName;
		}

		private void MakeTabPageVisible(string key)
		{
			UITabPage page = key == this.masterView.ID ? this.tpPageMasterView : this.uiTabDetails.TabPages[key];
			if (page != null)
			{
				page.TabVisible = true;
				page.Visible = true;
				this.uiTabDetails.SelectedTab = page;
				if (page.Controls.Count > 0 && page.Controls[0] is PaseoAddFlow)
					CurrentAddFlow = (PaseoAddFlow)page.Controls[0];
			}
		}

		private void CloseAllLoopPagesButThis()
		{
			foreach (UITabPage page in this.uiTabDetails.TabPages)
			{
				if (page != this.uiTabDetails.SelectedTab)
				{
					page.TabVisible = false;
					page.Visible = false;
				}
			}
		}

		/// <summary>
		/// Renames the node of a navigation tree item; returns true when the rename is refused
		/// (the name is used by another node).
		/// </summary>
		private bool ManageRename(TreeNode treeNode, string newName, bool updateNavigationTree)
		{
			NavigationNode nn = treeNode.Tag as NavigationNode;
			UniqueNode node = nn == null ? null : GetUniqueNode(nn);
			if (node == null || newName == node.Text)
				return false;
			if (this.namesIndexor.GetNewFileName(newName) != newName)
			{
				MessageBox.Show(string.Format(this.resMgr.GetRessource("ScenarioDesigner.Messages.NameAlreadyUsed"), newName), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return true;
			}
			nn.Name = newName;
			RenameUniqueNode(node, newName, updateNavigationTree);
			this.IsModified = true;
			return false;
		}

		/// <summary>
		/// A node renamed in the diagram (Rename command) is renamed as from the navigation tree:
		/// name check, registry, variables; a refused name puts the old one back.
		/// </summary>
		private void AfterEditNode(UniqueNode node)
		{
			TreeNode treeNode = node == null ? null : this.tvNavigationTree.GetNodeByKey(node.UniqueIdentifierString);
			if (treeNode == null)
				return;
			string newName = node.Text;
			node.Text = ((NavigationNode)treeNode.Tag).Name;
			if (!ManageRename(treeNode, newName, false))
				treeNode.Text = newName;
		}

		private void ImplementWrapper(TreatmentNode node)
		{
			// A design plug-in learns its scenario, treatment and properties through SetParams.
			Mitanor.MelnoRen.PaseoWrappers.DesignWrapper wrapper = DesignWrapperOf(node);
			wrapper.SetParams(node.Properties, this.masterView.ID, node.Text, (int)this.resMgr.SelectedLanguage);
			wrapper.ShowWrapper(this.masterView.ID, node.Text);
			// A cancelled dialog leaves a new treatment not implemented (nothing to read back).
			node.Validated = wrapper.IsImplemented(this.masterView.ID, node.Text);
			UpdateWrapperPropertiesAfterEdit(node);
			this.IsModified = true;
		}

		private static Mitanor.MelnoRen.PaseoWrappers.DesignWrapper DesignWrapperOf(TreatmentNode node)
		{
			return (Mitanor.MelnoRen.PaseoWrappers.DesignWrapper)Program.WrappersManager.Wrappers[node.Code];
		}

		#endregion

		#region Status and validation

		private void ChangeStatus(PaseoStatus status)
		{
			foreach (Item item in this.currentAddFlow.SelectedItems)
			{
				if (item is TreatmentNode)
				{
					TreatmentNode node = (TreatmentNode)item;
					node.Status = status;
					UpdateStatusVariable(node.Text, status);
				}
			}
			this.currentAddFlow.Invalidate();
			this.IsModified = true;
		}

		/// <summary>
		/// Checks the scenario: it needs a treatment; each treatment needs its plug-in and must be
		/// implemented; conditions must compute to a boolean (an empty one starts the treatment
		/// with the scenario); the engine refuses a scenario whose lifetime is 0.
		/// </summary>
		private bool ValidateScenario(bool showResults)
		{
			DebugResults results = new DebugResults();
			Scenario scenario = this.scenarioCmd.Scenario;
			this.masterView.CompleteScenario(scenario);
			FormulaComputor computor = new FormulaComputor(scenario.ID);
			if (scenario.Treatments.Count == 0)
				results.Add(DebugItemType.Error, this.resMgr.GetRessource("ScenarioDesigner.Validation.NoTreatment"));
			foreach (PaseoObjects.Treatment treatment in scenario.Treatments)
			{
				if (Program.WrappersManager.Wrappers[treatment.Code] == null)
					results.Add(DebugItemType.Error, string.Format("{0}: {1}", treatment.Name, string.Format(this.resMgr.GetRessource("ScenarioDesigner.Error.CannotLoadWrapper"), treatment.Code)));
				else if (!treatment.Validated)
					results.Add(DebugItemType.Error, string.Format(this.resMgr.GetRessource("ScenarioDesigner.Validation.NotImplemented"), treatment.Name));
				if (treatment.Condition.Formula == null || treatment.Condition.Formula.Trim() == string.Empty)
					results.Add(DebugItemType.Warning, string.Format(this.resMgr.GetRessource("ScenarioDesigner.Validation.EmptyCondition"), treatment.Name));
				else if (!IsValidCondition(computor, treatment.Condition.Formula))
					results.Add(DebugItemType.Error, string.Format("{0}: {1}", treatment.Name, string.Format(this.resMgr.GetRessource("Exceptions.Syntax.Formula"), treatment.Condition.Formula)));
			}
			foreach (PaseoObjects.Loop loop in scenario.Loops)
			{
				if (!IsValidCondition(computor, loop.TriggerCondition.Formula))
					results.Add(DebugItemType.Error, string.Format("{0}: {1}", loop.Name, string.Format(this.resMgr.GetRessource("Exceptions.Syntax.Formula"), loop.TriggerCondition.Formula)));
				if (!IsValidCondition(computor, loop.RepeatCondition.Formula))
					results.Add(DebugItemType.Error, string.Format(this.resMgr.GetRessource("ScenarioDesigner.Validation.LoopRepeatFormulaInvalid"), loop.Name));
			}
			if (scenario.LifeTime == null || scenario.LifeTime.GetDelayInSeconds() <= 0)
				results.Add(DebugItemType.Warning, this.resMgr.GetRessource("ScenarioDesigner.Warning.InvalidTimeout"));
			bool valid = true;
			foreach (DebugItem item in results)
				valid &= item.Type != DebugItemType.Error;
			if (showResults && ScenarioValidationResults != null)
				ScenarioValidationResults(this, results);
			return valid;
		}

		/// <summary>
		/// A condition is valid when it computes to a boolean; the properties of treatments and
		/// loops (@Name.Status@, HasResult, Iteration) are read from the nodes' variables, so a
		/// condition on a node that does not exist is not valid.
		/// </summary>
		private static bool IsValidCondition(FormulaComputor computor, string formula)
		{
			TreatmentCondition condition = new TreatmentCondition();
			condition.Formula = formula ?? string.Empty;
			return computor.IsValidFormula(condition);
		}

		#endregion

		#region Execution

		/// <summary>
		/// Shows in the monitor the state an engine reports for the job (called from the
		/// designer's listener thread); the reported scenario, with its logs, becomes the sheet's,
		/// and a live run is backed up for the executions list.
		/// </summary>
		internal bool RefreshExecution(PaseoCommand cmd)
		{
			if (this.InvokeRequired)
				return (bool)this.Invoke(new Func<PaseoCommand, bool>(RefreshExecution), cmd);
			if (cmd == null || cmd.Scenario == null)
				return false;
			int standby = 0, complete = 0, error = 0;
			foreach (PaseoObjects.Treatment treatment in cmd.Scenario.Treatments)
			{
				foreach (PaseoAddFlow flow in AllFlows())
				{
					foreach (Node node in flow.Nodes)
					{
						if (node is TreatmentNode && ((TreatmentNode)node).UniqueIdentifierString == treatment.ID)
							((TreatmentNode)node).Status = treatment.Status;
					}
				}
				standby += treatment.Status == PaseoStatus.Standby || treatment.Status == PaseoStatus.Waiting ? 1 : 0;
				complete += treatment.Status == PaseoStatus.Complete ? 1 : 0;
				error += treatment.Status == PaseoStatus.Error ? 1 : 0;
			}
			this.scenarioCmd.Scenario = cmd.Scenario;
			this.lvVariablesSpy.VariableList = cmd.Scenario.Variables;
			this.uiStatusBarExecution.Panels["sbpTreatmentStandby"].Text = standby.ToString();
			this.uiStatusBarExecution.Panels["sbpTreatmentComplete"].Text = complete.ToString();
			this.uiStatusBarExecution.Panels["sbpTreatmentError"].Text = error.ToString();
			DisplayExecutionInfo(string.Format("{0} : {1}", this.resMgr.GetRessource("ScenarioDesigner.Info.Execution"), cmd.Scenario.Status));
			this.executionStatus = cmd.Scenario.Status;
			this.mnuRefresh.Enabled = InheritableBoolean.True;
			if (!this.isExecutionBackup)
				SerializationTools.BackupExecution(cmd);
			this.masterView.Invalidate();
			return true;
		}

		private void StartExecution(ExecutionMode mode)
		{
			this.executionMode = mode;
			this.masterView.CompleteScenario(this.scenarioCmd.Scenario);
			this.scenarioCmd.Scenario.SelectedExecutionMode = mode;
			// The engine sends its results to the designer's own listener.
			this.scenarioCmd.Header.ScenarioEmitter = new ScenarioEmitter(Program.DesignerPreferences.LocalIP, Program.DesignerPreferences.LocalPort);
			if (SendSystemCommand(PaseoTaskType.Execution))
				this.executionStatus = PaseoStatus.Running;
		}

		private void PauseExecution()
		{
			SendSystemCommand(PaseoTaskType.Pause);
		}

		private void StopExecution(StopExecutionReason reason)
		{
			if (this.executionStatus == PaseoStatus.Running || this.executionStatus == PaseoStatus.Pause)
				SendSystemCommand(PaseoTaskType.Stop);
		}

		/// <summary>
		/// Sends the scenario command with the given task to the engine named in the
		/// communication bar (this machine when none is given).
		/// </summary>
		private bool SendSystemCommand(PaseoTaskType task)
		{
			if (this.piaScenarioTarget.Text.Trim('.', ' ') == string.Empty)
				this.piaScenarioTarget.Text = IPAddress.Loopback.ToString();
			string ip = this.piaScenarioTarget.Text;
			int port = Convert.ToInt32(this.txtPort.Value);
			this.scenarioCmd.Header.TaskType = task;
			this.scenarioCmd.Header.ExecutionEngine = new ExecutionEngine(ip, port);
			bool sent = NetworkTools.Send(IPAddress.Parse(ip), port, SerializationTools.ObjectToXml(this.scenarioCmd));
			if (!sent)
				MessageBox.Show(string.Format("{0}:{1}", ip, port), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			return sent;
		}

		private void btnChooseTarget_Click(object sender, EventArgs e)
		{
			// The button's own click handler has shown the network browser.
			if (this.btnChooseTarget.SelectedComputerIP != null)
				this.piaScenarioTarget.Text = this.btnChooseTarget.SelectedComputerIP;
		}

		/// <summary>
		/// Shows the execution logs of the selected treatment, as the engine reported them.
		/// </summary>
		private void ViewTreatmentLog()
		{
			TreatmentNode node = this.currentAddFlow.SelectedItem as TreatmentNode;
			PaseoObjects.Treatment treatment = node == null ? null : this.scenarioCmd.Scenario.Treatments[node.UniqueIdentifierString];
			if (treatment == null)
				return;
			string page = Path.Combine(Path.GetTempPath(), string.Format("{0}.log.htm", treatment.ID));
			System.IO.File.WriteAllText(page, string.Format("<html><head><style>{0}</style><script>{1}</script></head><body><h3>{2}</h3>{3}</body></html>",
				LogGenerator.Styles(), LogGenerator.JavaScript(), LogGenerator.CharReplace(treatment.Name), LogGenerator.TableCreate(treatment)));
			this.webLogViewer.Navigate(page);
			this.mnuPrintReport.Enabled = InheritableBoolean.True;
		}

		/// <summary>
		/// Writes the documentation of the scenario (HTML site and PDF) beside its file (or in the
		/// given folder) and opens it.
		/// </summary>
		internal void GenerateScenarioDocumentation(DocumentationType type)
		{
			GenerateScenarioDocumentation(type, this.scenarioSavePath == null ? Path.GetTempPath() : Path.GetDirectoryName(this.scenarioSavePath));
		}

		internal string GenerateScenarioDocumentation(DocumentationType type, string folder)
		{
			// A monitor documents the scenario as the engine reported it, with its logs.
			if (this.scenarioView == ScenarioViewMode.Design)
				this.masterView.CompleteScenario(this.scenarioCmd.Scenario);
			Hashtable images = new Hashtable();
			foreach (PaseoAddFlow flow in AllFlows())
				images[flow.ID] = flow.ExportMetafile(false, true, true, true, false);
			Documentation documentation = new Documentation();
			string index = documentation.HtmlCreate(type, this.scenarioCmd.Scenario, images, folder);
			documentation.PdfCreate(type, this.scenarioCmd.Scenario, images, folder);
			// The core returns an empty page name when the site could not be written.
			try
			{
				if (index == string.Empty)
					throw new IOException(string.Format(this.resMgr.GetRessource("ScenarioDesigner.Error.CannotOpenFile") ?? "{0}", Path.Combine(folder, this.scenarioCmd.Scenario.Name)));
				if (type == DocumentationType.Execution && this.webLogViewer != null)
					this.webLogViewer.Navigate(index);
				else
					Process.Start(index);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return index;
		}

		#endregion
	}
}
