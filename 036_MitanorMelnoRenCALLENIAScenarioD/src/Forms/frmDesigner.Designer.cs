using System;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Dock;
using Janus.Windows.UI.StatusBar;

namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms
{
	// The command layout follows the numbered field names: mnuX1 sits in a menu of the menu bar,
	// mnuX2 on a tool bar, mnuX3 in a context menu. The texts are set by InitializeText.
	partial class frmDesigner
	{
		#region Windows Form Designer generated code

		/// <summary>An entry (or base command) with the given key.</summary>
		private static UICommand Cmd(string key)
		{
			return new UICommand(key);
		}

		/// <summary>A separator entry.</summary>
		private static UICommand Sep()
		{
			UICommand separator = new UICommand("Separator");
			separator.CommandType = CommandType.Separator;
			return separator;
		}

		/// <summary>A docking panel with its inner container holding the given control.</summary>
		private static void SetupPanel(UIPanel panel, UIPanelInnerContainer container, string name, string guid, Control content)
		{
			panel.Id = new Guid(guid);
			panel.Name = name;
			panel.Text = name;
			panel.InnerContainer = container;
			container.Name = name + "Container";
			if (content != null)
			{
				content.Dock = DockStyle.Fill;
				container.Controls.Add(content);
			}
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ilToolbar = new ImageList(this.components);
			this.toolTipDesigner = new ToolTip(this.components);
			this.uiCommandMgr = new UICommandManager(this.components);
			this.uiPanelMgr = new UIPanelManager(this.components);
			this.TopRebar1 = new UIRebar();
			this.BottomRebar1 = new UIRebar();
			this.LeftRebar1 = new UIRebar();
			this.RightRebar1 = new UIRebar();
			this.jcbMenu = new UICommandBar();
			this.jcbStandard = new UICommandBar();
			this.jcbPanels = new UICommandBar();
			this.cmDesigner = new UIContextMenu();
			this.cmTask = new UIContextMenu();
			this.cmCustomLink = new UIContextMenu();
			this.uiSBar = new UIStatusBar();

			((System.ComponentModel.ISupportInitialize)(this.uiCommandMgr)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelMgr)).BeginInit();
			this.SuspendLayout();
			this.IsMdiContainer = true;

			// 
			// Commands of the manager
			// 
			this.mnuFile = Cmd("mnuFile");
			this.mnuEdit = Cmd("mnuEdit");
			this.mnuDisplay = Cmd("mnuDisplay");
			this.mnuScenario = Cmd("mnuScenario");
			this.mnuTools = Cmd("mnuTools");
			this.mnuWindows = Cmd("mnuWindows");
			this.mnuHelp = Cmd("mnuHelp");
			this.mnuPanels = Cmd("mnuPanels");
			this.mnuToolBars = Cmd("mnuToolBars");
			this.mnuMRUFiles = Cmd("mnuMRUFiles");
			this.mnuMRUNone = Cmd("mnuMRUNone");
			this.mnuNew = Cmd("mnuNew");
			this.mnuOpen = Cmd("mnuOpen");
			this.mnuSave = Cmd("mnuSave");
			this.mnuSaveAs = Cmd("mnuSaveAs");
			this.mnuSaveAll = Cmd("mnuSaveAll");
			this.mnuPrint = Cmd("mnuPrint");
			this.mnuClose = Cmd("mnuClose");
			this.mnuCloseAll = Cmd("mnuCloseAll");
			this.mnuCloseAllExceptThis = Cmd("mnuCloseAllExceptThis");
			this.mnuOpenContainingFolder = Cmd("mnuOpenContainingFolder");
			this.mnuImport = Cmd("mnuImport");
			this.mnuExit = Cmd("mnuExit");
			this.mnuUndo = Cmd("mnuUndo");
			this.mnuRedo = Cmd("mnuRedo");
			this.mnuSelectAll = Cmd("mnuSelectAll");
			this.mnuRename = Cmd("mnuRename");
			this.mnuProperties = Cmd("mnuProperties");
			this.mnuGenerateDoc = Cmd("mnuGenerateDoc");
			this.mnuPreferences = Cmd("mnuPreferences");
			this.mnuParameters = Cmd("mnuParameters");
			this.mnuUserAccounts = Cmd("mnuUserAccounts");
			this.mnuCustomize = Cmd("mnuCustomize");
			this.mnuHelpDocument = Cmd("mnuHelpDocument");
			this.mnuAbout = Cmd("mnuAbout");
			this.mnuFullScreen = Cmd("mnuFullScreen");
			this.mnuFullScreen.CommandType = CommandType.CheckBox;
			this.mnuDefaultPanelLayout = Cmd("mnuDefaultPanelLayout");
			this.mnuPanelsOpenAll = Cmd("mnuPanelsOpenAll");
			this.mnuPanelsCloseAll = Cmd("mnuPanelsCloseAll");
			this.mnuShowCategories = Cmd("mnuShowCategories");
			this.mnuShowSequences = Cmd("mnuShowSequences");
			this.mnuShowSpecialNodes = Cmd("mnuShowSpecialNodes");
			this.mnuShowVariables = Cmd("mnuShowVariables");
			this.mnuShowNavigation = Cmd("mnuShowNavigation");
			this.mnuShowProperties = Cmd("mnuShowProperties");
			this.mnuShowInfos = Cmd("mnuShowInfos");
			this.mnuShowExecutions = Cmd("mnuShowExecutions");
			this.mnuTaskDelete = Cmd("mnuTaskDelete");
			this.mnuTaskDeleteAll = Cmd("mnuTaskDeleteAll");
			this.mnuCallExecutionMonitor = Cmd("mnuCallExecutionMonitor");
			this.mnuNewLink = Cmd("mnuNewLink");
			this.mnuEditLink = Cmd("mnuEditLink");
			this.mnuDeleteLink = Cmd("mnuDeleteLink");
			this.mnuDeleteAllLinks = Cmd("mnuDeleteAllLinks");
			this.mnuLockLink = Cmd("mnuLockLink");
			this.mnuLockLink.CommandType = CommandType.CheckBox;
			// The show commands toggle their panel themselves (ShowCommandClick), so they are
			// toggle buttons and start checked: every panel starts open.
			foreach (UICommand show in new UICommand[] { this.mnuShowCategories, this.mnuShowSequences, this.mnuShowSpecialNodes, this.mnuShowVariables,
				this.mnuShowNavigation, this.mnuShowProperties, this.mnuShowInfos, this.mnuShowExecutions })
			{
				show.CommandType = CommandType.ToggleButton;
				show.IsChecked = true;
			}
			this.mnuNew.Shortcut = Shortcut.CtrlN;
			this.mnuOpen.Shortcut = Shortcut.CtrlO;
			this.mnuSave.Shortcut = Shortcut.CtrlS;
			this.mnuClose.Shortcut = Shortcut.CtrlF4;
			this.mnuFullScreen.Shortcut = Shortcut.F11;
			this.mnuUndo.Shortcut = Shortcut.CtrlZ;
			this.mnuRedo.Shortcut = Shortcut.CtrlY;
			this.mnuSelectAll.Shortcut = Shortcut.CtrlA;
			this.mnuHelpDocument.Shortcut = Shortcut.F1;
			this.mnuTaskDelete.Shortcut = Shortcut.Del;

			// 
			// Entries of the menus (1), tool bars (2) and context menus (3)
			// 
			this.mnuFile1 = Cmd("mnuFile");
			this.mnuDisplay1 = Cmd("mnuDisplay");
			this.mnuScenario1 = Cmd("mnuScenario");
			this.mnuTools1 = Cmd("mnuTools");
			this.mnuWindows1 = Cmd("mnuWindows");
			this.mnuHelp1 = Cmd("mnuHelp");
			this.mnuFullScreen3 = Cmd("mnuFullScreen");
			this.mnuFullScreen3.Visible = InheritableBoolean.False;
			this.mnuNew1 = Cmd("mnuNew");
			this.mnuNew2 = Cmd("mnuNew");
			this.mnuOpen1 = Cmd("mnuOpen");
			this.mnuOpen2 = Cmd("mnuOpen");
			this.mnuSave1 = Cmd("mnuSave");
			this.mnuSave2 = Cmd("mnuSave");
			this.mnuSave3 = Cmd("mnuSave");
			this.mnusaveAs1 = Cmd("mnuSaveAs");
			this.mnuSaveAs2 = Cmd("mnuSaveAs");
			this.mnuSaveAll1 = Cmd("mnuSaveAll");
			this.mnuPrint2 = Cmd("mnuPrint");
			this.mnuClose1 = Cmd("mnuClose");
			this.mnuClose2 = Cmd("mnuClose");
			this.mnuCloseAll1 = Cmd("mnuCloseAll");
			this.mnuCloseAllExceptThis1 = Cmd("mnuCloseAllExceptThis");
			this.mnuCloseAllExceptThis2 = Cmd("mnuCloseAllExceptThis");
			this.mnuOpenContainingFolder1 = Cmd("mnuOpenContainingFolder");
			this.mnuExit1 = Cmd("mnuExit");
			this.mnuMRUNone1 = Cmd("mnuMRUNone");
			this.mnuUndo1 = Cmd("mnuUndo");
			this.mnuRedo1 = Cmd("mnuRedo");
			this.mnuSelectAll1 = Cmd("mnuSelectAll");
			this.mnuRename1 = Cmd("mnuRename");
			this.mnuProperties1 = Cmd("mnuProperties");
			this.mnuProperties2 = Cmd("mnuProperties");
			this.mnuGenerateDoc1 = Cmd("mnuGenerateDoc");
			this.mnuGenerateDoc2 = Cmd("mnuGenerateDoc");
			this.mnuPreferences1 = Cmd("mnuPreferences");
			this.mnuParameters1 = Cmd("mnuParameters");
			this.mnuHelpDocument1 = Cmd("mnuHelpDocument");
			this.mnuAbout1 = Cmd("mnuAbout");
			this.mnuPanels1 = Cmd("mnuPanels");
			this.mnuToolBars1 = Cmd("mnuToolBars");
			this.mnuFullScreen1 = Cmd("mnuFullScreen");
			this.mnuDefaultPanelLayout1 = Cmd("mnuDefaultPanelLayout");
			this.mnuPanelsOpenAll1 = Cmd("mnuPanelsOpenAll");
			this.mnuPanelsCloseAll1 = Cmd("mnuPanelsCloseAll");
			this.mnuShowCategories1 = Cmd("mnuShowCategories");
			this.mnuShowCategories2 = Cmd("mnuShowCategories");
			this.mnuShowSequences1 = Cmd("mnuShowSequences");
			this.mnuShowSequences2 = Cmd("mnuShowSequences");
			this.mnuShowSpecialNodes1 = Cmd("mnuShowSpecialNodes");
			this.mnuShowSpecialNodes2 = Cmd("mnuShowSpecialNodes");
			this.mnuShowVariables1 = Cmd("mnuShowVariables");
			this.mnuShowVariables2 = Cmd("mnuShowVariables");
			this.mnuShowNavigation1 = Cmd("mnuShowNavigation");
			this.mnuShowNavigation2 = Cmd("mnuShowNavigation");
			this.mnuShowProperties1 = Cmd("mnuShowProperties");
			this.mnuShowProperties2 = Cmd("mnuShowProperties");
			this.mnuShowInfos1 = Cmd("mnuShowInfos");
			this.mnuShowInfos2 = Cmd("mnuShowInfos");
			this.mnuShowExecutions1 = Cmd("mnuShowExecutions");
			this.mnuShowExecutions2 = Cmd("mnuShowExecutions");
			this.mnuTaskDelete1 = Cmd("mnuTaskDelete");
			this.mnuTaskDeleteAll1 = Cmd("mnuTaskDeleteAll");
			this.mnuCallExecutionMonitor1 = Cmd("mnuCallExecutionMonitor");
			this.mnuNewLink1 = Cmd("mnuNewLink");
			this.mnuEditLink1 = Cmd("mnuEditLink");
			this.mnuDeleteLink1 = Cmd("mnuDeleteLink");
			this.mnuDeleteAllLinks1 = Cmd("mnuDeleteAllLinks");
			this.mnuLockLink1 = Cmd("mnuLockLink");
			this.Separator1 = Sep(); this.Separator2 = Sep(); this.Separator3 = Sep(); this.Separator4 = Sep();
			this.Separator5 = Sep(); this.Separator6 = Sep(); this.Separator7 = Sep(); this.Separator8 = Sep();
			this.Separator9 = Sep(); this.Separator10 = Sep(); this.Separator11 = Sep(); this.Separator12 = Sep();
			this.Separator13 = Sep(); this.Separator14 = Sep(); this.Separator15 = Sep(); this.Separator16 = Sep();
			this.Separator17 = Sep(); this.Separator18 = Sep(); this.Separator19 = Sep(); this.Separator20 = Sep();
			this.Separator21 = Sep(); this.Separator22 = Sep();

			this.mnuFile.Commands.AddRange(new UICommand[] {
				this.mnuNew1, this.mnuOpen1, this.Separator1,
				this.mnuClose1, this.mnuCloseAll1, this.mnuCloseAllExceptThis1, this.Separator4,
				this.mnuSave1, this.mnusaveAs1, this.mnuSaveAll1, this.Separator6,
				this.mnuPrint2, this.Separator15, this.mnuExit1 });
			this.mnuMRUFiles.Commands.Add(this.mnuMRUNone1);
			this.mnuEdit.Commands.AddRange(new UICommand[] { this.mnuUndo1, this.mnuRedo1, this.Separator7, this.mnuSelectAll1 });
			this.mnuPanels.Commands.AddRange(new UICommand[] {
				this.mnuShowCategories1, this.mnuShowSequences1, this.mnuShowSpecialNodes1, this.mnuShowVariables1,
				this.mnuShowNavigation1, this.mnuShowProperties1, this.mnuShowInfos1, this.mnuShowExecutions1, this.Separator13,
				this.mnuPanelsOpenAll1, this.mnuPanelsCloseAll1 });
			this.mnuDisplay.Commands.AddRange(new UICommand[] {
				this.mnuPanels1, this.mnuToolBars1, this.Separator14, this.mnuFullScreen1, this.Separator3, this.mnuDefaultPanelLayout1 });
			this.mnuScenario.Commands.AddRange(new UICommand[] {
				this.mnuProperties1, this.mnuRename1, this.Separator16, this.mnuGenerateDoc1 });
			this.mnuTools.Commands.AddRange(new UICommand[] {
				this.mnuPreferences1, this.mnuParameters1, this.Separator22, Cmd("mnuCustomize") });
			this.mnuHelp.Commands.AddRange(new UICommand[] { this.mnuHelpDocument1, this.Separator8, this.mnuAbout1 });

			// 
			// jcbMenu
			// 
			this.jcbMenu.CommandBarType = CommandBarType.Menu;
			this.jcbMenu.CommandManager = this.uiCommandMgr;
			this.jcbMenu.Commands.AddRange(new UICommand[] {
				this.mnuFile1, this.mnuDisplay1, this.mnuScenario1, this.mnuTools1, this.mnuWindows1, this.mnuHelp1, this.mnuFullScreen3 });
			this.jcbMenu.Key = "jcbMenu";
			this.jcbMenu.LockCommandBar = InheritableBoolean.True;
			this.jcbMenu.Name = "jcbMenu";
			this.jcbMenu.RowIndex = 0;
			this.jcbMenu.Text = "<jcbMenu>";
			// 
			// jcbStandard
			// 
			this.jcbStandard.CommandManager = this.uiCommandMgr;
			this.jcbStandard.Commands.AddRange(new UICommand[] {
				this.mnuNew2, this.mnuOpen2, this.mnuSave2, this.Separator2, this.mnuGenerateDoc2 });
			this.jcbStandard.Key = "jcbStandard";
			this.jcbStandard.Name = "jcbStandard";
			this.jcbStandard.RowIndex = 1;
			this.jcbStandard.Text = "<jcbStandard>";
			// 
			// jcbPanels
			// 
			this.jcbPanels.CommandManager = this.uiCommandMgr;
			this.jcbPanels.Commands.AddRange(new UICommand[] {
				this.mnuShowCategories2, this.mnuShowSequences2, this.mnuShowSpecialNodes2, this.mnuShowVariables2,
				this.mnuShowNavigation2, this.mnuShowProperties2, this.mnuShowInfos2, this.mnuShowExecutions2 });
			this.jcbPanels.Key = "jcbPanels";
			this.jcbPanels.Name = "jcbPanels";
			this.jcbPanels.RowIndex = 1;
			this.jcbPanels.Text = "<jcbPanels>";
			// 
			// cmDesigner (sheet tabs), cmTask (information and executions lists), cmCustomLink (sequences bar)
			// 
			this.cmDesigner.CommandManager = this.uiCommandMgr;
			this.cmDesigner.Commands.AddRange(new UICommand[] {
				this.mnuSave3, this.mnuSaveAs2, this.Separator9, this.mnuClose2, this.mnuCloseAllExceptThis2, this.Separator11,
				this.mnuOpenContainingFolder1, this.Separator12, this.mnuProperties2 });
			this.cmDesigner.Key = "cmDesigner";
			this.cmDesigner.Popup += new EventHandler(this.cmDesigner_Popup);
			this.cmTask.CommandManager = this.uiCommandMgr;
			this.cmTask.Commands.AddRange(new UICommand[] {
				this.mnuCallExecutionMonitor1, this.Separator18, this.mnuTaskDelete1, this.Separator20, this.mnuTaskDeleteAll1 });
			this.cmTask.Key = "cmTask";
			this.cmTask.Popup += new EventHandler(this.cmTask_Popup);
			this.cmCustomLink.CommandManager = this.uiCommandMgr;
			this.cmCustomLink.Commands.AddRange(new UICommand[] {
				this.mnuNewLink1, this.mnuEditLink1, this.mnuDeleteLink1, this.Separator17, this.mnuLockLink1, this.Separator21, this.mnuDeleteAllLinks1 });
			this.cmCustomLink.Key = "cmCustomLink";
			this.cmCustomLink.Popup += new EventHandler(this.cmCustomLink_Popup);
			// Separators 10 and 19 are spare entries of the menus.
			this.mnuScenario.Commands.Add(this.Separator10);
			this.Separator10.Visible = InheritableBoolean.False;
			this.mnuToolBars.Commands.Add(this.Separator19);
			// 
			// uiCommandMgr
			// 
			this.uiCommandMgr.BottomRebar = this.BottomRebar1;
			this.uiCommandMgr.CommandBars.AddRange(new UICommandBar[] { this.jcbMenu, this.jcbStandard, this.jcbPanels });
			this.uiCommandMgr.Commands.AddRange(new UICommand[] {
				this.mnuFile, this.mnuEdit, this.mnuDisplay, this.mnuScenario, this.mnuTools, this.mnuWindows, this.mnuHelp,
				this.mnuPanels, this.mnuToolBars, this.mnuMRUFiles, this.mnuMRUNone,
				this.mnuNew, this.mnuOpen, this.mnuSave, this.mnuSaveAs, this.mnuSaveAll, this.mnuPrint,
				this.mnuClose, this.mnuCloseAll, this.mnuCloseAllExceptThis, this.mnuOpenContainingFolder, this.mnuImport, this.mnuExit,
				this.mnuUndo, this.mnuRedo, this.mnuSelectAll, this.mnuRename, this.mnuProperties, this.mnuGenerateDoc,
				this.mnuPreferences, this.mnuParameters, this.mnuUserAccounts, this.mnuCustomize, this.mnuHelpDocument, this.mnuAbout,
				this.mnuFullScreen, this.mnuDefaultPanelLayout, this.mnuPanelsOpenAll, this.mnuPanelsCloseAll,
				this.mnuShowCategories, this.mnuShowSequences, this.mnuShowSpecialNodes, this.mnuShowVariables,
				this.mnuShowNavigation, this.mnuShowProperties, this.mnuShowInfos, this.mnuShowExecutions,
				this.mnuTaskDelete, this.mnuTaskDeleteAll, this.mnuCallExecutionMonitor,
				this.mnuNewLink, this.mnuEditLink, this.mnuDeleteLink, this.mnuDeleteAllLinks, this.mnuLockLink });
			this.uiCommandMgr.ContainerControl = this;
			this.uiCommandMgr.ContextMenus.AddRange(new UIContextMenu[] { this.cmDesigner, this.cmTask, this.cmCustomLink });
			this.uiCommandMgr.Id = new Guid("6f1c2d0e-5b1a-4c4e-9a3e-3d5a0b7c1e01");
			this.uiCommandMgr.ImageList = this.ilToolbar;
			this.uiCommandMgr.LeftRebar = this.LeftRebar1;
			this.uiCommandMgr.RightRebar = this.RightRebar1;
			this.uiCommandMgr.ShowShortcutInToolTips = true;
			this.uiCommandMgr.TopRebar = this.TopRebar1;
			this.uiCommandMgr.CommandClick += new CommandEventHandler(this.uiCommandMgr_CommandClick);
			this.uiCommandMgr.CommandPopup += new CommandEventHandler(this.uiCommandMgr_CommandPopup);
			// 
			// Rebars
			// 
			this.TopRebar1.CommandBars.AddRange(new UICommandBar[] { this.jcbMenu, this.jcbStandard, this.jcbPanels });
			this.TopRebar1.CommandManager = this.uiCommandMgr;
			this.TopRebar1.Controls.Add(this.jcbMenu);
			this.TopRebar1.Controls.Add(this.jcbStandard);
			this.TopRebar1.Controls.Add(this.jcbPanels);
			this.TopRebar1.Dock = DockStyle.Top;
			this.TopRebar1.Name = "TopRebar1";
			this.TopRebar1.Size = new Size(1016, 52);
			this.BottomRebar1.CommandManager = this.uiCommandMgr;
			this.BottomRebar1.Dock = DockStyle.Bottom;
			this.BottomRebar1.Name = "BottomRebar1";
			this.BottomRebar1.Size = new Size(0, 0);
			this.LeftRebar1.CommandManager = this.uiCommandMgr;
			this.LeftRebar1.Dock = DockStyle.Left;
			this.LeftRebar1.Name = "LeftRebar1";
			this.LeftRebar1.Size = new Size(0, 0);
			this.RightRebar1.CommandManager = this.uiCommandMgr;
			this.RightRebar1.Dock = DockStyle.Right;
			this.RightRebar1.Name = "RightRebar1";
			this.RightRebar1.Size = new Size(0, 0);

			// 
			// Panels: wrappers categories (left), link models, special nodes, variables, small flow
			// and node properties (right), information and executions lists (bottom)
			// 
			this.uiPanelGroupCategories = new UIPanelGroup();
			this.uiPanelSequences = new UIPanel();
			this.uiPanelSequencesContainer = new UIPanelInnerContainer();
			this.uiPanelSpecialNodes = new UIPanel();
			this.uiPanelSpecialNodesContainer = new UIPanelInnerContainer();
			this.uiPanelVariables = new UIPanel();
			this.uiPanelVariablesContainer = new UIPanelInnerContainer();
			this.uiPanelNavigation = new UIPanel();
			this.uiPanelNavigationContainer = new UIPanelInnerContainer();
			this.uiPanelProperties = new UIPanel();
			this.uiPanelPropertiesContainer = new UIPanelInnerContainer();
			this.uiPanelGroupInfos = new UIPanelGroup();
			this.uiPanelInfos = new UIPanel();
			this.uiPanelInfosContainer = new UIPanelInnerContainer();
			this.uiPanelExecutions = new UIPanel();
			this.uiPanelExecutionsContainer = new UIPanelInnerContainer();
			UIPanelGroup uiPanelGroupTools = new UIPanelGroup();
			this.btbSequences = new Janus.Windows.ButtonBar.ButtonBar();
			this.btbSpecialNodes = new Janus.Windows.ButtonBar.ButtonBar();
			this.paseoSmallFlow1 = new Mitanor.Controls.Picture.SysarelSmallFlow();
			this.webProperties = new WebBrowser();
			this.lvInfos = new ListView();
			this.chMessage = new ColumnHeader();
			this.lvExecutions = new ListView();

			this.btbSequences.Name = "btbSequences";
			this.btbSequences.ItemSelected += new EventHandler(this.btbSequences_ItemSelected);
			this.btbSequences.MouseClick += new MouseEventHandler(this.btbSequences_MouseClick);
			this.btbSpecialNodes.Name = "btbSpecialNodes";
			this.btbSpecialNodes.Cursor = Cursors.Hand;
			this.btbSpecialNodes.DragEnter += new DragEventHandler(this.ButtonBars_DragEnter);
			this.btbSpecialNodes.DragDrop += new DragEventHandler(this.ButtonBars_DragDrop);
			this.btbSpecialNodes.DragLeave += new EventHandler(this.ButtonBars_DragLeave);
			this.paseoSmallFlow1.Name = "paseoSmallFlow1";
			this.paseoSmallFlow1.OnSelectionChanged += new Mitanor.Controls.Picture.SysarelSmallFlow.SelectionChanged(this.paseoSmallFlow1_OnSelectionChanged);
			this.webProperties.Name = "webProperties";
			this.webProperties.MinimumSize = new Size(20, 20);
			this.lvInfos.Columns.Add(this.chMessage);
			this.lvInfos.FullRowSelect = true;
			this.lvInfos.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.lvInfos.Name = "lvInfos";
			this.lvInfos.View = View.Details;
			this.lvInfos.Enter += new EventHandler(this.lvInfos_Enter);
			this.lvInfos.Leave += new EventHandler(this.lvInfos_Leave);
			this.chMessage.Text = "<Description>";
			this.chMessage.Width = 600;
			this.lvExecutions.FullRowSelect = true;
			this.lvExecutions.Name = "lvExecutions";
			this.lvExecutions.View = View.Details;
			this.lvExecutions.ColumnClick += new ColumnClickEventHandler(this.lvExecutions_ColumnClick);
			this.lvExecutions.DoubleClick += new EventHandler(this.lvExecutions_DoubleClick);
			// Both lists share the task menu (cmTask_Popup tells them apart).
			this.lvExecutions.Enter += new EventHandler(this.lvInfos_Enter);
			this.lvExecutions.Leave += new EventHandler(this.lvInfos_Leave);

			SetupPanel(this.uiPanelSequences, this.uiPanelSequencesContainer, "uiPanelSequences", "0b3c6a51-2f5e-4d0a-8f7b-1c2d3e4f5a02", this.btbSequences);
			SetupPanel(this.uiPanelSpecialNodes, this.uiPanelSpecialNodesContainer, "uiPanelSpecialNodes", "0b3c6a51-2f5e-4d0a-8f7b-1c2d3e4f5a03", this.btbSpecialNodes);
			SetupPanel(this.uiPanelVariables, this.uiPanelVariablesContainer, "uiPanelVariables", "0b3c6a51-2f5e-4d0a-8f7b-1c2d3e4f5a04", null);
			SetupPanel(this.uiPanelNavigation, this.uiPanelNavigationContainer, "uiPanelNavigation", "0b3c6a51-2f5e-4d0a-8f7b-1c2d3e4f5a05", this.paseoSmallFlow1);
			SetupPanel(this.uiPanelProperties, this.uiPanelPropertiesContainer, "uiPanelProperties", "0b3c6a51-2f5e-4d0a-8f7b-1c2d3e4f5a06", this.webProperties);
			SetupPanel(this.uiPanelInfos, this.uiPanelInfosContainer, "uiPanelInfos", "0b3c6a51-2f5e-4d0a-8f7b-1c2d3e4f5a07", this.lvInfos);
			SetupPanel(this.uiPanelExecutions, this.uiPanelExecutionsContainer, "uiPanelExecutions", "0b3c6a51-2f5e-4d0a-8f7b-1c2d3e4f5a08", this.lvExecutions);
			this.uiPanelNavigation.VisibleChanged += new EventHandler(this.uiPanelNavigation_VisibleChanged);
			this.uiPanelInfos.Resize += new EventHandler(this.uiPanelInfos_Resize);
			// uiPanelGroupCategories: one panel per category, filled by LoadCategories
			this.uiPanelGroupCategories.Id = new Guid("0b3c6a51-2f5e-4d0a-8f7b-1c2d3e4f5a01");
			this.uiPanelGroupCategories.GroupStyle = PanelGroupStyle.OutlookNavigator;
			this.uiPanelGroupCategories.Name = "uiPanelGroupCategories";
			this.uiPanelGroupCategories.SelectedPanelChanged += new PanelActionEventHandler(this.groupCategories_SelectedPanelChanged);
			uiPanelGroupTools.Id = new Guid("0b3c6a51-2f5e-4d0a-8f7b-1c2d3e4f5a09");
			uiPanelGroupTools.GroupStyle = PanelGroupStyle.HorizontalTiles;
			uiPanelGroupTools.CaptionVisible = InheritableBoolean.False;
			uiPanelGroupTools.Name = "uiPanelGroupTools";
			uiPanelGroupTools.Panels.Add(this.uiPanelSequences);
			uiPanelGroupTools.Panels.Add(this.uiPanelSpecialNodes);
			uiPanelGroupTools.Panels.Add(this.uiPanelVariables);
			uiPanelGroupTools.Panels.Add(this.uiPanelNavigation);
			uiPanelGroupTools.Panels.Add(this.uiPanelProperties);
			this.uiPanelGroupInfos.Id = new Guid("0b3c6a51-2f5e-4d0a-8f7b-1c2d3e4f5a0a");
			this.uiPanelGroupInfos.GroupStyle = PanelGroupStyle.Tab;
			this.uiPanelGroupInfos.CaptionVisible = InheritableBoolean.False;
			this.uiPanelGroupInfos.Name = "uiPanelGroupInfos";
			this.uiPanelGroupInfos.Panels.Add(this.uiPanelInfos);
			this.uiPanelGroupInfos.Panels.Add(this.uiPanelExecutions);
			this.uiPanelGroupInfos.SelectedPanel = this.uiPanelInfos;
			// 
			// uiPanelMgr
			// 
			this.uiPanelMgr.ContainerControl = this;
			this.uiPanelMgr.TabbedMdi = true;
			this.uiPanelMgr.PanelClosedChanged += new PanelActionEventHandler(this.uiPanelMgr_PanelClosedChanged);
			this.uiPanelMgr.MdiTabMouseDown += new MdiTabMouseEventHandler(this.uiPanelMgr_MdiTabMouseDown);
			this.uiPanelMgr.Panels.Add(this.uiPanelGroupCategories);
			this.uiPanelMgr.Panels.Add(uiPanelGroupTools);
			this.uiPanelMgr.Panels.Add(this.uiPanelGroupInfos);
			this.uiPanelMgr.BeginPanelInfo();
			this.uiPanelMgr.AddDockPanelInfo(this.uiPanelGroupCategories.Id, PanelGroupStyle.OutlookNavigator, PanelDockStyle.Left, true, new Size(DEFAULT_CATEGORIES_PANEL_WIDTH, 500), true);
			this.uiPanelMgr.AddDockPanelInfo(uiPanelGroupTools.Id, PanelGroupStyle.HorizontalTiles, PanelDockStyle.Right, false, new Size(260, 500), true);
			this.uiPanelMgr.AddDockPanelInfo(this.uiPanelSequences.Id, uiPanelGroupTools.Id, 110, true);
			this.uiPanelMgr.AddDockPanelInfo(this.uiPanelSpecialNodes.Id, uiPanelGroupTools.Id, 110, true);
			this.uiPanelMgr.AddDockPanelInfo(this.uiPanelVariables.Id, uiPanelGroupTools.Id, 150, true);
			this.uiPanelMgr.AddDockPanelInfo(this.uiPanelNavigation.Id, uiPanelGroupTools.Id, 100, true);
			this.uiPanelMgr.AddDockPanelInfo(this.uiPanelProperties.Id, uiPanelGroupTools.Id, 130, true);
			this.uiPanelMgr.AddDockPanelInfo(this.uiPanelGroupInfos.Id, PanelGroupStyle.Tab, PanelDockStyle.Bottom, true, new Size(600, 130), true);
			this.uiPanelMgr.EndPanelInfo();
			// 
			// uiSBar: number of treatments, connected profile, open/save progress
			// 
			UIStatusBarPanel treatmentsCount = new UIStatusBarPanel();
			treatmentsCount.Key = "treatmentsCount";
			treatmentsCount.AutoSize = StatusBarPanelAutoSize.Spring;
			treatmentsCount.Alignment = HorizontalAlignment.Left;
			UIStatusBarPanel connectedProfile = new UIStatusBarPanel();
			connectedProfile.Key = "connectedProfile";
			connectedProfile.AutoSize = StatusBarPanelAutoSize.Contents;
			UIStatusBarPanel progressBar = new UIStatusBarPanel();
			progressBar.Key = "progressBar";
			progressBar.Width = 150;
			this.uiSBar.Panels.AddRange(new UIStatusBarPanel[] { treatmentsCount, connectedProfile, progressBar });
			this.uiSBar.Dock = DockStyle.Bottom;
			this.uiSBar.Name = "uiSBar";
			// 
			// ilToolbar
			// 
			this.ilToolbar.ColorDepth = ColorDepth.Depth32Bit;
			this.ilToolbar.ImageSize = new Size(16, 16);
			this.ilToolbar.TransparentColor = Color.Transparent;
			// 
			// frmDesigner
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(1016, 710);
			// The sheets' area is docked last (first in the controls), then the panels the panel
			// manager adds at EndInit, then the bars and the status bar (docked first).
			((System.ComponentModel.ISupportInitialize)(this.uiPanelMgr)).EndInit();
			this.Controls.Add(this.LeftRebar1);
			this.Controls.Add(this.RightRebar1);
			this.Controls.Add(this.BottomRebar1);
			this.Controls.Add(this.uiSBar);
			this.Controls.Add(this.TopRebar1);
			this.Name = "frmDesigner";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "<frmDesigner>";
			this.Load += new EventHandler(this.frmDesigner_Load);
			this.Shown += new EventHandler(this.frmDesigner_Shown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmDesigner_Closing);
			this.MdiChildActivate += new EventHandler(this.frmDesigner_MdiChildActivate);
			((System.ComponentModel.ISupportInitialize)(this.uiCommandMgr)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
