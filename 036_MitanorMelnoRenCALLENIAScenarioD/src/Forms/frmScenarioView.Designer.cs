namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms
{
    partial class frmScenarioView
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmScenarioView));
            Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel1 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
            Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel2 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
            Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel3 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
            Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel4 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
            Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel5 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
            Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel6 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
            Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel7 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
            this.uiPanelMgr = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
            this.ilToolbar = new System.Windows.Forms.ImageList(this.components);
            this.uiPanelNavigationTree = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanelNavigationTreeContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.tvNavigationTree = new Mitanor.Controls.TreeView.NavigationTree();
            this.uiFilterBox = new Janus.Windows.EditControls.UIGroupBox();
            this.chkRecursiveFilter = new Janus.Windows.EditControls.UICheckBox();
            this.chkEnableNavigationFilter = new Janus.Windows.EditControls.UICheckBox();
            this.uiPanelGroupExecutionSpy = new Janus.Windows.UI.Dock.UIPanelGroup();
            this.uiPanelVariables = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanelVariablesContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.lvVariablesSpy = new Mitanor.Controls.PaseoUserControls.PaseoVariableManager();
            this.uiPanelNavigation = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanelNavigationContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.uiPanelGroupProperties = new Janus.Windows.UI.Dock.UIPanelGroup();
            this.uiPanelProperties = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanelPropertiesContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.uiPanelLog = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanelLogContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.uiPanelDetails = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanelDetailsContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.uiTabDetails = new Janus.Windows.UI.Tab.UITab();
            this.tpPageMasterView = new Janus.Windows.UI.Tab.UITabPage();
            this.masterView = new Mitanor.Controls.AddFlow.MasterAddFlow();
            this.uiCommandMgr = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
            this.cmLoop = new Janus.Windows.UI.CommandBars.UIContextMenu();
            this.mnuCloseLoopPage1 = new Janus.Windows.UI.CommandBars.UICommand("mnuCloseLoopPage");
            this.mnuCloseAllLoopPages1 = new Janus.Windows.UI.CommandBars.UICommand("mnuCloseAllLoopPages");
            this.mnuCloseAllLoopPagesButThis1 = new Janus.Windows.UI.CommandBars.UICommand("mnuCloseAllLoopPagesButThis");
            this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.jcbMenu = new Janus.Windows.UI.CommandBars.UICommandBar();
            this.mnuEdit1 = new Janus.Windows.UI.CommandBars.UICommand("mnuEdit");
            this.mnuDisplay1 = new Janus.Windows.UI.CommandBars.UICommand("mnuDisplay");
            this.mnuScenario1 = new Janus.Windows.UI.CommandBars.UICommand("mnuScenario");
            this.jcbStandard = new Janus.Windows.UI.CommandBars.UICommandBar();
            this.mnuCompileScenario2 = new Janus.Windows.UI.CommandBars.UICommand("mnuCompileScenario");
            this.mnuExecutionMonitor1 = new Janus.Windows.UI.CommandBars.UICommand("mnuExecutionMonitor");
            this.Separator3 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuCut2 = new Janus.Windows.UI.CommandBars.UICommand("mnuCut");
            this.mnuCopy2 = new Janus.Windows.UI.CommandBars.UICommand("mnuCopy");
            this.mnuPaste2 = new Janus.Windows.UI.CommandBars.UICommand("mnuPaste");
            this.Separator4 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuDelete2 = new Janus.Windows.UI.CommandBars.UICommand("mnuDelete");
            this.Separator5 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuAutomaticLayout2 = new Janus.Windows.UI.CommandBars.UICommand(AUTOMATIC_LAYOUT_COMMAND_KEY_PREFIX);
            this.jcbCommands = new Janus.Windows.UI.CommandBars.UICommandBar();
            this.mnuPlay1 = new Janus.Windows.UI.CommandBars.UICommand("mnuPlay");
            this.mnuPlayStepByStep1 = new Janus.Windows.UI.CommandBars.UICommand("mnuPlayStepByStep");
            this.mnuStop1 = new Janus.Windows.UI.CommandBars.UICommand("mnuStop");
            this.Separator10 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuRefresh1 = new Janus.Windows.UI.CommandBars.UICommand("mnuRefresh");
            this.Separator14 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuRealTimeTracking2 = new Janus.Windows.UI.CommandBars.UICommand("mnuRealTimeTracking");
            this.jcbCommunication = new Janus.Windows.UI.CommandBars.UICommandBar();
            this.mnuLabelIP1 = new Janus.Windows.UI.CommandBars.UICommand("mnuLabelIP");
            this.mnuIPAddress1 = new Janus.Windows.UI.CommandBars.UICommand("mnuIPAddress");
            this.mnuChooseTarget1 = new Janus.Windows.UI.CommandBars.UICommand("mnuChooseTarget");
            this.Separator11 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuLabelPort1 = new Janus.Windows.UI.CommandBars.UICommand("mnuLabelPort");
            this.mnuPortValue1 = new Janus.Windows.UI.CommandBars.UICommand("mnuPortValue");
            this.jcbExecutionMenu = new Janus.Windows.UI.CommandBars.UICommandBar();
            this.mnuExecution3 = new Janus.Windows.UI.CommandBars.UICommand("mnuExecution");
            this.mnuReport1 = new Janus.Windows.UI.CommandBars.UICommand("mnuReport");
            this.mnuExecutionDisplay1 = new Janus.Windows.UI.CommandBars.UICommand("mnuExecutionDisplay");
            this.mnuAutomaticLayout = new Janus.Windows.UI.CommandBars.UICommand(AUTOMATIC_LAYOUT_COMMAND_KEY_PREFIX);
            this.mnuChooseTarget = new Janus.Windows.UI.CommandBars.UICommand("mnuChooseTarget");
            this.mnuClear = new Janus.Windows.UI.CommandBars.UICommand("mnuClear");
            this.mnuClose = new Janus.Windows.UI.CommandBars.UICommand("mnuClose");
            this.mnuCloseAllLoopPagesButThis = new Janus.Windows.UI.CommandBars.UICommand("mnuCloseAllLoopPagesButThis");
            this.mnuCloseAllLoopPages = new Janus.Windows.UI.CommandBars.UICommand("mnuCloseAllLoopPages");
            this.mnuCloseLoopPage = new Janus.Windows.UI.CommandBars.UICommand("mnuCloseLoopPage");
            this.mnuCopy = new Janus.Windows.UI.CommandBars.UICommand("mnuCopy");
            this.mnuCompileScenario = new Janus.Windows.UI.CommandBars.UICommand("mnuCompileScenario");
            this.mnuCut = new Janus.Windows.UI.CommandBars.UICommand("mnuCut");
            this.mnuDelete = new Janus.Windows.UI.CommandBars.UICommand("mnuDelete");
            this.mnuDeleteAllBreakpoints = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteAllBreakpoints");
            this.mnuDisable = new Janus.Windows.UI.CommandBars.UICommand("mnuDisable");
            this.mnuDisplay = new Janus.Windows.UI.CommandBars.UICommand("mnuDisplay");
            this.mnuShowNavigationTree4 = new Janus.Windows.UI.CommandBars.UICommand("mnuShowNavigationTree");
            this.mnuShowNoteNodes1 = new Janus.Windows.UI.CommandBars.UICommand("mnuShowNoteNodes");
            this.mnuShowFormulas1 = new Janus.Windows.UI.CommandBars.UICommand("mnuShowFormulas");
            this.mnuAutomaticLayout1 = new Janus.Windows.UI.CommandBars.UICommand(AUTOMATIC_LAYOUT_COMMAND_KEY_PREFIX);
            this.mnuEdit = new Janus.Windows.UI.CommandBars.UICommand("mnuEdit");
            this.mnuCut1 = new Janus.Windows.UI.CommandBars.UICommand("mnuCut");
            this.mnuCopy1 = new Janus.Windows.UI.CommandBars.UICommand("mnuCopy");
            this.mnuPaste1 = new Janus.Windows.UI.CommandBars.UICommand("mnuPaste");
            this.mnuDelete1 = new Janus.Windows.UI.CommandBars.UICommand("mnuDelete");
            this.Separator1 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuImplement1 = new Janus.Windows.UI.CommandBars.UICommand("mnuImplement");
            this.mnuRename1 = new Janus.Windows.UI.CommandBars.UICommand("mnuRename");
            this.Separator2 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuClear1 = new Janus.Windows.UI.CommandBars.UICommand("mnuClear");
            this.mnuSelectAll1 = new Janus.Windows.UI.CommandBars.UICommand("mnuSelectAll");
            this.mnuEditCondition = new Janus.Windows.UI.CommandBars.UICommand("mnuEditCondition");
            this.mnuEnable = new Janus.Windows.UI.CommandBars.UICommand("mnuEnable");
            this.mnuExecution = new Janus.Windows.UI.CommandBars.UICommand("mnuExecution");
            this.mnuPlay3 = new Janus.Windows.UI.CommandBars.UICommand("mnuPlay");
            this.mnuPlayStepByStep2 = new Janus.Windows.UI.CommandBars.UICommand("mnuPlayStepByStep");
            this.mnuStop3 = new Janus.Windows.UI.CommandBars.UICommand("mnuStop");
            this.Separator18 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuStateChangers2 = new Janus.Windows.UI.CommandBars.UICommand("mnuStateChangers");
            this.mnuToggleBreakpoint2 = new Janus.Windows.UI.CommandBars.UICommand("mnuToggleBreakpoint");
            this.mnuDeleteAllBreakpoints1 = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteAllBreakpoints");
            this.Separator12 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuClose1 = new Janus.Windows.UI.CommandBars.UICommand("mnuClose");
            this.mnuExecutionDisplay = new Janus.Windows.UI.CommandBars.UICommand("mnuExecutionDisplay");
            this.mnuShowLog2 = new Janus.Windows.UI.CommandBars.UICommand("mnuShowLog");
            this.mnuShowVariables2 = new Janus.Windows.UI.CommandBars.UICommand("mnuShowVariables");
            this.mnuShowProperties2 = new Janus.Windows.UI.CommandBars.UICommand("mnuShowProperties");
            this.mnuExecutionMonitor = new Janus.Windows.UI.CommandBars.UICommand("mnuExecutionMonitor");
            this.mnuFileExchange = new Janus.Windows.UI.CommandBars.UICommand("mnuFileExchange");
            this.mnuFileExchangePut1 = new Janus.Windows.UI.CommandBars.UICommand("mnuFileExchangePut");
            this.mnuFileExchangeGet1 = new Janus.Windows.UI.CommandBars.UICommand("mnuFileExchangeGet");
            this.mnuFileExchangeGet = new Janus.Windows.UI.CommandBars.UICommand("mnuFileExchangeGet");
            this.mnuFileExchangePut = new Janus.Windows.UI.CommandBars.UICommand("mnuFileExchangePut");
            this.mnuHide = new Janus.Windows.UI.CommandBars.UICommand("mnuHide");
            this.mnuImplement = new Janus.Windows.UI.CommandBars.UICommand("mnuImplement");
            this.mnuIPAddress = new Janus.Windows.UI.CommandBars.UICommand("mnuIPAddress");
            this.mnuLabelIP = new Janus.Windows.UI.CommandBars.UICommand("mnuLabelIP");
            this.mnuLabelPort = new Janus.Windows.UI.CommandBars.UICommand("mnuLabelPort");
            this.mnuNodeProperties = new Janus.Windows.UI.CommandBars.UICommand("mnuNodeProperties");
            this.mnuPanels = new Janus.Windows.UI.CommandBars.UICommand("mnuPanels");
            this.mnuShowLog1 = new Janus.Windows.UI.CommandBars.UICommand("mnuShowLog");
            this.mnuShowVariables1 = new Janus.Windows.UI.CommandBars.UICommand("mnuShowVariables");
            this.mnuPaste = new Janus.Windows.UI.CommandBars.UICommand("mnuPaste");
            this.mnuPause = new Janus.Windows.UI.CommandBars.UICommand("mnuPause");
            this.mnuPlay = new Janus.Windows.UI.CommandBars.UICommand("mnuPlay");
            this.mnuPlayStepByStep = new Janus.Windows.UI.CommandBars.UICommand("mnuPlayStepByStep");
            this.mnuPortValue = new Janus.Windows.UI.CommandBars.UICommand("mnuPortValue");
            this.mnuPrintReport = new Janus.Windows.UI.CommandBars.UICommand("mnuPrintReport");
            this.mnuRealTimeTracking = new Janus.Windows.UI.CommandBars.UICommand("mnuRealTimeTracking");
            this.mnuRename = new Janus.Windows.UI.CommandBars.UICommand("mnuRename");
            this.mnuRefresh = new Janus.Windows.UI.CommandBars.UICommand("mnuRefresh");
            this.mnuReport = new Janus.Windows.UI.CommandBars.UICommand("mnuReport");
            this.mnuViewAllReport3 = new Janus.Windows.UI.CommandBars.UICommand("mnuViewAllReport");
            this.mnuSaveReportAs1 = new Janus.Windows.UI.CommandBars.UICommand("mnuSaveReportAs");
            this.mnuPrintReport1 = new Janus.Windows.UI.CommandBars.UICommand("mnuPrintReport");
            this.mnuSaveReportAs = new Janus.Windows.UI.CommandBars.UICommand("mnuSaveReportAs");
            this.mnuScenario = new Janus.Windows.UI.CommandBars.UICommand("mnuScenario");
            this.mnuCompileScenario1 = new Janus.Windows.UI.CommandBars.UICommand("mnuCompileScenario");
            this.Separator13 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuExecutionMonitor5 = new Janus.Windows.UI.CommandBars.UICommand("mnuExecutionMonitor");
            this.Separator20 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuFileExchange2 = new Janus.Windows.UI.CommandBars.UICommand("mnuFileExchange");
            this.mnuSelectAll = new Janus.Windows.UI.CommandBars.UICommand("mnuSelectAll");
            this.mnuSetLinkFormulaVisible = new Janus.Windows.UI.CommandBars.UICommand("mnuSetLinkFormulaVisible");
            this.mnuShow1 = new Janus.Windows.UI.CommandBars.UICommand(SHOW_COMMAND_KEY_PREFIX);
            this.mnuHide1 = new Janus.Windows.UI.CommandBars.UICommand("mnuHide");
            this.mnuShow = new Janus.Windows.UI.CommandBars.UICommand(SHOW_COMMAND_KEY_PREFIX);
            this.mnuShowDetails = new Janus.Windows.UI.CommandBars.UICommand("mnuShowDetails");
            this.mnuShowFormulas = new Janus.Windows.UI.CommandBars.UICommand("mnuShowFormulas");
            this.mnuShowNavigationTree = new Janus.Windows.UI.CommandBars.UICommand("mnuShowNavigationTree");
            this.mnuShowNoteNodes = new Janus.Windows.UI.CommandBars.UICommand("mnuShowNoteNodes");
            this.mnuShowProperties = new Janus.Windows.UI.CommandBars.UICommand("mnuShowProperties");
            this.mnuShowLog = new Janus.Windows.UI.CommandBars.UICommand("mnuShowLog");
            this.mnuShowVariables = new Janus.Windows.UI.CommandBars.UICommand("mnuShowVariables");
            this.mnuStateChangers = new Janus.Windows.UI.CommandBars.UICommand("mnuStateChangers");
            this.mnuStateDisable2 = new Janus.Windows.UI.CommandBars.UICommand("mnuStateDisable");
            this.mnuStateWaiting2 = new Janus.Windows.UI.CommandBars.UICommand("mnuStateWaiting");
            this.mnuStateStandBy2 = new Janus.Windows.UI.CommandBars.UICommand("mnuStateStandBy");
            this.mnuStateComplete2 = new Janus.Windows.UI.CommandBars.UICommand("mnuStateComplete");
            this.mnuStateError2 = new Janus.Windows.UI.CommandBars.UICommand("mnuStateError");
            this.mnuStateComplete = new Janus.Windows.UI.CommandBars.UICommand("mnuStateComplete");
            this.mnuStateDisable = new Janus.Windows.UI.CommandBars.UICommand("mnuStateDisable");
            this.mnuStateError = new Janus.Windows.UI.CommandBars.UICommand("mnuStateError");
            this.mnuStateStandBy = new Janus.Windows.UI.CommandBars.UICommand("mnuStateStandBy");
            this.mnuStateWaiting = new Janus.Windows.UI.CommandBars.UICommand("mnuStateWaiting");
            this.mnuStop = new Janus.Windows.UI.CommandBars.UICommand("mnuStop");
            this.mnuToggleBreakpoint = new Janus.Windows.UI.CommandBars.UICommand("mnuToggleBreakpoint");
            this.mnuViewAllReport = new Janus.Windows.UI.CommandBars.UICommand("mnuViewAllReport");
            this.mnuViewTreatmentLog = new Janus.Windows.UI.CommandBars.UICommand("mnuViewTreatmentLog");
            this.mnuWrapperHelp = new Janus.Windows.UI.CommandBars.UICommand("mnuWrapperHelp");
            this.mnuZoomLevel = new Janus.Windows.UI.CommandBars.UICommand("mnuZoomLevel");
            this.cmAddFlow = new Janus.Windows.UI.CommandBars.UIContextMenu();
            this.mnuImplement2 = new Janus.Windows.UI.CommandBars.UICommand("mnuImplement");
            this.Separator8 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuCut3 = new Janus.Windows.UI.CommandBars.UICommand("mnuCut");
            this.mnuCopy3 = new Janus.Windows.UI.CommandBars.UICommand("mnuCopy");
            this.mnuPaste3 = new Janus.Windows.UI.CommandBars.UICommand("mnuPaste");
            this.mnuDelete3 = new Janus.Windows.UI.CommandBars.UICommand("mnuDelete");
            this.mnuClear2 = new Janus.Windows.UI.CommandBars.UICommand("mnuClear");
            this.mnuRename2 = new Janus.Windows.UI.CommandBars.UICommand("mnuRename");
            this.Separator6 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuEnable1 = new Janus.Windows.UI.CommandBars.UICommand("mnuEnable");
            this.mnuDisable1 = new Janus.Windows.UI.CommandBars.UICommand("mnuDisable");
            this.Separator7 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuSelectAll2 = new Janus.Windows.UI.CommandBars.UICommand("mnuSelectAll");
            this.mnuSetLinkFormulaVisible1 = new Janus.Windows.UI.CommandBars.UICommand("mnuSetLinkFormulaVisible");
            this.mnuAutomaticLayout3 = new Janus.Windows.UI.CommandBars.UICommand(AUTOMATIC_LAYOUT_COMMAND_KEY_PREFIX);
            this.Separator9 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuWrapperHelp1 = new Janus.Windows.UI.CommandBars.UICommand("mnuWrapperHelp");
            this.mnuNodeProperties1 = new Janus.Windows.UI.CommandBars.UICommand("mnuNodeProperties");
            this.cmExecution = new Janus.Windows.UI.CommandBars.UIContextMenu();
            this.mnuViewTreatmentLog1 = new Janus.Windows.UI.CommandBars.UICommand("mnuViewTreatmentLog");
            this.Separator16 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuSetLinkFormulaVisible2 = new Janus.Windows.UI.CommandBars.UICommand("mnuSetLinkFormulaVisible");
            this.mnuStateChangers3 = new Janus.Windows.UI.CommandBars.UICommand("mnuStateChangers");
            this.mnuToggleBreakpoint3 = new Janus.Windows.UI.CommandBars.UICommand("mnuToggleBreakpoint");
            this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.mnuShowNavigationTree1 = new Janus.Windows.UI.CommandBars.UICommand("mnuShowNavigationTree");
            this.mnuShowNoteNodes2 = new Janus.Windows.UI.CommandBars.UICommand("mnuShowNoteNodes");
            this.mnuShowFormulas2 = new Janus.Windows.UI.CommandBars.UICommand("mnuShowFormulas");
            this.mnuZoomLevel1 = new Janus.Windows.UI.CommandBars.UICommand("mnuZoomLevel");
            this.Separator15 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuRealTimeTracking1 = new Janus.Windows.UI.CommandBars.UICommand("mnuRealTimeTracking");
            this.mnuStop2 = new Janus.Windows.UI.CommandBars.UICommand("mnuStop");
            this.uiStatusBarExecution = new Janus.Windows.UI.StatusBar.UIStatusBar();
            this.mnuChooseTarget2 = new Janus.Windows.UI.CommandBars.UICommand("mnuChooseTarget");
            this.mnuExecution1 = new Janus.Windows.UI.CommandBars.UICommand("mnuExecution");
            this.mnuExecutionCommands1 = new Janus.Windows.UI.CommandBars.UICommand("mnuExecutionCommands");
            this.mnuStateChangers1 = new Janus.Windows.UI.CommandBars.UICommand("mnuStateChangers");
            this.mnuVariableManager2 = new Janus.Windows.UI.CommandBars.UICommand("mnuVariableManager");
            this.mnuExecutionMonitor2 = new Janus.Windows.UI.CommandBars.UICommand("mnuExecutionMonitor");
            this.mnuVariableManager3 = new Janus.Windows.UI.CommandBars.UICommand("mnuVariableManager");
            this.mnuExecutionMonitor3 = new Janus.Windows.UI.CommandBars.UICommand("mnuExecutionMonitor");
            this.mnuStateDisable1 = new Janus.Windows.UI.CommandBars.UICommand("mnuStateDisable");
            this.mnuStateStandBy1 = new Janus.Windows.UI.CommandBars.UICommand("mnuStateStandBy");
            this.mnuStateWaiting1 = new Janus.Windows.UI.CommandBars.UICommand("mnuStateWaiting");
            this.mnuStateComplete1 = new Janus.Windows.UI.CommandBars.UICommand("mnuStateComplete");
            this.mnuStateError1 = new Janus.Windows.UI.CommandBars.UICommand("mnuStateError");
            this.ilGear = new System.Windows.Forms.ImageList(this.components);
            this.mnuShowProperties1 = new Janus.Windows.UI.CommandBars.UICommand("mnuShowProperties");
            this.mnuExecutionMonitor4 = new Janus.Windows.UI.CommandBars.UICommand("mnuExecutionMonitor");
            this.Separator19 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuFileExchange1 = new Janus.Windows.UI.CommandBars.UICommand("mnuFileExchange");
            this.mnuShowNavigationTree2 = new Janus.Windows.UI.CommandBars.UICommand("mnuShowNavigationTree");
            this.mnuShowNavigationTree3 = new Janus.Windows.UI.CommandBars.UICommand("mnuShowNavigationTree");
            this.mnuViewAllReport1 = new Janus.Windows.UI.CommandBars.UICommand("mnuViewAllReport");
            this.mnuViewAllReport2 = new Janus.Windows.UI.CommandBars.UICommand("mnuViewAllReport");
            this.mnuToggleBreakpoint1 = new Janus.Windows.UI.CommandBars.UICommand("mnuToggleBreakpoint");
            this.mnuShowNavigationTree5 = new Janus.Windows.UI.CommandBars.UICommand("mnuShowNavigationTree");
            this.mnuShowNoteNodes3 = new Janus.Windows.UI.CommandBars.UICommand("mnuShowNoteNodes");
            this.mnuShowFormulas3 = new Janus.Windows.UI.CommandBars.UICommand("mnuShowFormulas");
            this.mnuZoomLevel2 = new Janus.Windows.UI.CommandBars.UICommand("mnuZoomLevel");
            this.toolTipView = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelMgr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelNavigationTree)).BeginInit();
            this.uiPanelNavigationTree.SuspendLayout();
            this.uiPanelNavigationTreeContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiFilterBox)).BeginInit();
            this.uiFilterBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelGroupExecutionSpy)).BeginInit();
            this.uiPanelGroupExecutionSpy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelVariables)).BeginInit();
            this.uiPanelVariables.SuspendLayout();
            this.uiPanelVariablesContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelNavigation)).BeginInit();
            this.uiPanelNavigation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelGroupProperties)).BeginInit();
            this.uiPanelGroupProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelProperties)).BeginInit();
            this.uiPanelProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelLog)).BeginInit();
            this.uiPanelLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelDetails)).BeginInit();
            this.uiPanelDetails.SuspendLayout();
            this.uiPanelDetailsContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiTabDetails)).BeginInit();
            this.uiTabDetails.SuspendLayout();
            this.tpPageMasterView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandMgr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmLoop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jcbMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jcbStandard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jcbCommands)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jcbCommunication)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jcbExecutionMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmAddFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmExecution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
            this.TopRebar1.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiPanelMgr
            // 
            this.uiPanelMgr.ContainerControl = this;
            this.uiPanelMgr.ImageList = this.ilToolbar;
            this.uiPanelMgr.PanelClosedChanged += new Janus.Windows.UI.Dock.PanelActionEventHandler(this.uiPanelMgr_PanelClosedChanged);
            this.uiPanelNavigationTree.Id = new System.Guid("3094763c-c948-43c2-a0a7-ecca380291ad");
            this.uiPanelMgr.Panels.Add(this.uiPanelNavigationTree);
            this.uiPanelGroupExecutionSpy.Id = new System.Guid("4d58fc5e-ab07-4df0-a771-c83b865eabc8");
            this.uiPanelVariables.Id = new System.Guid("678ef732-96f4-4f3d-8db2-cae014073f47");
            this.uiPanelGroupExecutionSpy.Panels.Add(this.uiPanelVariables);
            this.uiPanelNavigation.Id = new System.Guid("1ed72c19-8324-4abe-b875-6c03f8992979");
            this.uiPanelGroupExecutionSpy.Panels.Add(this.uiPanelNavigation);
            this.uiPanelGroupProperties.Id = new System.Guid("2dbf27a6-c51b-4a26-9ad7-ae7ff57ebdaf");
            this.uiPanelProperties.Id = new System.Guid("21c96714-00f7-4ea1-a79f-069393f7f68c");
            this.uiPanelGroupProperties.Panels.Add(this.uiPanelProperties);
            this.uiPanelLog.Id = new System.Guid("786c2d45-9948-428c-a488-a12d476451dc");
            this.uiPanelGroupProperties.Panels.Add(this.uiPanelLog);
            this.uiPanelGroupExecutionSpy.Panels.Add(this.uiPanelGroupProperties);
            this.uiPanelMgr.Panels.Add(this.uiPanelGroupExecutionSpy);
            this.uiPanelDetails.Id = new System.Guid("c842499a-7736-456e-84d4-8183cf767674");
            this.uiPanelMgr.Panels.Add(this.uiPanelDetails);
            this.uiPanelMgr.BeginPanelInfo();
            this.uiPanelMgr.AddDockPanelInfo(new System.Guid("3094763c-c948-43c2-a0a7-ecca380291ad"), Janus.Windows.UI.Dock.PanelDockStyle.Left, new System.Drawing.Size(200, 428), true);
            this.uiPanelMgr.AddDockPanelInfo(new System.Guid("4d58fc5e-ab07-4df0-a771-c83b865eabc8"), Janus.Windows.UI.Dock.PanelGroupStyle.HorizontalTiles, Janus.Windows.UI.Dock.PanelDockStyle.Right, false, new System.Drawing.Size(334, 428), true);
            this.uiPanelMgr.AddDockPanelInfo(new System.Guid("678ef732-96f4-4f3d-8db2-cae014073f47"), new System.Guid("4d58fc5e-ab07-4df0-a771-c83b865eabc8"), 176, true);
            this.uiPanelMgr.AddDockPanelInfo(new System.Guid("1ed72c19-8324-4abe-b875-6c03f8992979"), new System.Guid("4d58fc5e-ab07-4df0-a771-c83b865eabc8"), 81, true);
            this.uiPanelMgr.AddDockPanelInfo(new System.Guid("2dbf27a6-c51b-4a26-9ad7-ae7ff57ebdaf"), new System.Guid("4d58fc5e-ab07-4df0-a771-c83b865eabc8"), Janus.Windows.UI.Dock.PanelGroupStyle.HorizontalTiles, false, 163, true);
            this.uiPanelMgr.AddDockPanelInfo(new System.Guid("21c96714-00f7-4ea1-a79f-069393f7f68c"), new System.Guid("2dbf27a6-c51b-4a26-9ad7-ae7ff57ebdaf"), 98, true);
            this.uiPanelMgr.AddDockPanelInfo(new System.Guid("786c2d45-9948-428c-a488-a12d476451dc"), new System.Guid("2dbf27a6-c51b-4a26-9ad7-ae7ff57ebdaf"), 98, true);
            this.uiPanelMgr.AddDockPanelInfo(new System.Guid("c842499a-7736-456e-84d4-8183cf767674"), Janus.Windows.UI.Dock.PanelDockStyle.Fill, new System.Drawing.Size(303, 428), true);
            this.uiPanelMgr.AddFloatingPanelInfo(new System.Guid("678ef732-96f4-4f3d-8db2-cae014073f47"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelMgr.AddFloatingPanelInfo(new System.Guid("21c96714-00f7-4ea1-a79f-069393f7f68c"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelMgr.AddFloatingPanelInfo(new System.Guid("786c2d45-9948-428c-a488-a12d476451dc"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelMgr.AddFloatingPanelInfo(new System.Guid("c842499a-7736-456e-84d4-8183cf767674"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelMgr.AddFloatingPanelInfo(new System.Guid("ace1afb2-d59f-44d0-971b-c2abf0022727"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelMgr.AddFloatingPanelInfo(new System.Guid("1ed72c19-8324-4abe-b875-6c03f8992979"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelMgr.AddFloatingPanelInfo(new System.Guid("3094763c-c948-43c2-a0a7-ecca380291ad"), new System.Drawing.Point(281, 284), new System.Drawing.Size(200, 200), false);
            this.uiPanelMgr.EndPanelInfo();
            // 
            // ilToolbar
            // 
            this.ilToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilToolbar.ImageStream")));
            this.ilToolbar.TransparentColor = System.Drawing.Color.Transparent;
            this.ilToolbar.Images.SetKeyName(0, "Copy");
            this.ilToolbar.Images.SetKeyName(1, "Cut");
            this.ilToolbar.Images.SetKeyName(2, "Delete");
            this.ilToolbar.Images.SetKeyName(3, "Clear");
            this.ilToolbar.Images.SetKeyName(4, "Paste");
            this.ilToolbar.Images.SetKeyName(5, "Rename");
            this.ilToolbar.Images.SetKeyName(6, "Details");
            this.ilToolbar.Images.SetKeyName(7, "Master");
            this.ilToolbar.Images.SetKeyName(8, "Note");
            this.ilToolbar.Images.SetKeyName(9, "Close");
            this.ilToolbar.Images.SetKeyName(10, "Formula");
            this.ilToolbar.Images.SetKeyName(11, "Condition");
            this.ilToolbar.Images.SetKeyName(12, "Implement");
            this.ilToolbar.Images.SetKeyName(13, "Variable Informations");
            this.ilToolbar.Images.SetKeyName(14, "Variable");
            this.ilToolbar.Images.SetKeyName(15, "Reports");
            this.ilToolbar.Images.SetKeyName(16, "Log");
            this.ilToolbar.Images.SetKeyName(17, "StepByStep");
            this.ilToolbar.Images.SetKeyName(18, "Drived");
            this.ilToolbar.Images.SetKeyName(19, "Execution Informations");
            this.ilToolbar.Images.SetKeyName(20, "Execution");
            this.ilToolbar.Images.SetKeyName(21, "Execution Monitor");
            this.ilToolbar.Images.SetKeyName(22, "Variable Manager");
            this.ilToolbar.Images.SetKeyName(23, "Play");
            this.ilToolbar.Images.SetKeyName(24, "Stop");
            this.ilToolbar.Images.SetKeyName(25, "Pause");
            this.ilToolbar.Images.SetKeyName(26, "Refresh");
            this.ilToolbar.Images.SetKeyName(27, "IP");
            this.ilToolbar.Images.SetKeyName(28, "Properties");
            this.ilToolbar.Images.SetKeyName(29, "Tracking");
            this.ilToolbar.Images.SetKeyName(30, "StatusChanger");
            this.ilToolbar.Images.SetKeyName(31, "Execution Infos");
            this.ilToolbar.Images.SetKeyName(32, "Green");
            this.ilToolbar.Images.SetKeyName(33, "Blue");
            this.ilToolbar.Images.SetKeyName(34, "Red");
            this.ilToolbar.Images.SetKeyName(35, "Silver");
            this.ilToolbar.Images.SetKeyName(36, "Process");
            this.ilToolbar.Images.SetKeyName(37, "Save");
            this.ilToolbar.Images.SetKeyName(38, "Print");
            this.ilToolbar.Images.SetKeyName(39, "Step");
            this.ilToolbar.Images.SetKeyName(40, "Build");
            this.ilToolbar.Images.SetKeyName(41, "Documentation");
            this.ilToolbar.Images.SetKeyName(42, "Zoom");
            this.ilToolbar.Images.SetKeyName(43, "Layout");
            this.ilToolbar.Images.SetKeyName(44, "Navigation");
            this.ilToolbar.Images.SetKeyName(45, "Exchange");
            this.ilToolbar.Images.SetKeyName(46, "Get");
            this.ilToolbar.Images.SetKeyName(47, "Put");
            this.ilToolbar.Images.SetKeyName(48, "Loop");
            this.ilToolbar.Images.SetKeyName(49, "Scenario");
            this.ilToolbar.Images.SetKeyName(50, "Breakpoint");
            this.ilToolbar.Images.SetKeyName(51, "Help");
            // 
            // uiPanelNavigationTree
            // 
            this.uiPanelNavigationTree.AllowPanelDrop = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanelNavigationTree.FloatingLocation = new System.Drawing.Point(281, 284);
            this.uiPanelNavigationTree.ImageIndex = 7;
            this.uiPanelNavigationTree.InnerContainer = this.uiPanelNavigationTreeContainer;
            this.uiPanelNavigationTree.Location = new System.Drawing.Point(3, 129);
            this.uiPanelNavigationTree.Name = "uiPanelNavigationTree";
            this.uiPanelNavigationTree.Size = new System.Drawing.Size(200, 428);
            this.uiPanelNavigationTree.TabIndex = 4;
            this.uiPanelNavigationTree.Text = "<NavigationTree>";
            // 
            // uiPanelNavigationTreeContainer
            // 
            this.uiPanelNavigationTreeContainer.Controls.Add(this.tvNavigationTree);
            this.uiPanelNavigationTreeContainer.Controls.Add(this.uiFilterBox);
            this.uiPanelNavigationTreeContainer.Location = new System.Drawing.Point(1, 23);
            this.uiPanelNavigationTreeContainer.Name = "uiPanelNavigationTreeContainer";
            this.uiPanelNavigationTreeContainer.Size = new System.Drawing.Size(194, 404);
            this.uiPanelNavigationTreeContainer.TabIndex = 0;
            // 
            // tvNavigationTree
            // 
            this.tvNavigationTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvNavigationTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvNavigationTree.HideSelection = false;
            this.tvNavigationTree.Location = new System.Drawing.Point(0, 38);
            this.tvNavigationTree.Name = "tvNavigationTree";
            this.tvNavigationTree.ScenarioName = "Scénario";
            this.tvNavigationTree.SelectedImageIndex = 0;
            this.tvNavigationTree.ShowRootLines = false;
            this.tvNavigationTree.Size = new System.Drawing.Size(194, 366);
            this.tvNavigationTree.TabIndex = 0;
            this.tvNavigationTree.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvNavigationTree_AfterLabelEdit);
            this.tvNavigationTree.HasChanged += new System.EventHandler(this.tvNavigationTree_HasChanged);
            this.tvNavigationTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvNavigationTree_AfterSelect);
            this.tvNavigationTree.NavigationTreeQuery += new Mitanor.Controls.TreeView.NavigationQueryEventHandler(this.tvNavigationTree_NavigationTreeQuery);
            // 
            // uiFilterBox
            // 
            this.uiFilterBox.BackColor = System.Drawing.SystemColors.Window;
            this.uiFilterBox.Controls.Add(this.chkRecursiveFilter);
            this.uiFilterBox.Controls.Add(this.chkEnableNavigationFilter);
            this.uiFilterBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.uiFilterBox.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
            this.uiFilterBox.Location = new System.Drawing.Point(0, 0);
            this.uiFilterBox.Name = "uiFilterBox";
            this.uiFilterBox.Size = new System.Drawing.Size(194, 38);
            this.uiFilterBox.TabIndex = 3;
            this.uiFilterBox.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Custom;
            // 
            // chkRecursiveFilter
            // 
            this.chkRecursiveFilter.BackColor = System.Drawing.Color.Transparent;
            this.chkRecursiveFilter.Enabled = false;
            this.chkRecursiveFilter.Location = new System.Drawing.Point(4, 19);
            this.chkRecursiveFilter.Name = "chkRecursiveFilter";
            this.chkRecursiveFilter.ShowFocusRectangle = false;
            this.chkRecursiveFilter.Size = new System.Drawing.Size(200, 15);
            this.chkRecursiveFilter.TabIndex = 1;
            this.chkRecursiveFilter.Text = "<Recursive Filter>";
            this.chkRecursiveFilter.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.chkRecursiveFilter.EnabledChanged += new System.EventHandler(this.chkRecursiveFilter_EnabledChanged);
            this.chkRecursiveFilter.CheckedChanged += new System.EventHandler(this.chkRecursiveFilter_CheckedChanged);
            // 
            // chkEnableNavigationFilter
            // 
            this.chkEnableNavigationFilter.BackColor = System.Drawing.Color.Transparent;
            this.chkEnableNavigationFilter.Location = new System.Drawing.Point(4, 1);
            this.chkEnableNavigationFilter.Name = "chkEnableNavigationFilter";
            this.chkEnableNavigationFilter.ShowFocusRectangle = false;
            this.chkEnableNavigationFilter.Size = new System.Drawing.Size(200, 17);
            this.chkEnableNavigationFilter.TabIndex = 0;
            this.chkEnableNavigationFilter.Text = "<Enable Navigation Filter>";
            this.chkEnableNavigationFilter.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.chkEnableNavigationFilter.CheckedChanged += new System.EventHandler(this.chkEnableNavigationFilter_CheckedChanged);
            // 
            // uiPanelGroupExecutionSpy
            // 
            this.uiPanelGroupExecutionSpy.Location = new System.Drawing.Point(506, 129);
            this.uiPanelGroupExecutionSpy.Name = "uiPanelGroupExecutionSpy";
            this.uiPanelGroupExecutionSpy.Size = new System.Drawing.Size(334, 428);
            this.uiPanelGroupExecutionSpy.TabIndex = 5;
            this.uiPanelGroupExecutionSpy.Text = "<Execution Spy>";
            // 
            // uiPanelVariables
            // 
            this.uiPanelVariables.ImageIndex = 14;
            this.uiPanelVariables.InnerContainer = this.uiPanelVariablesContainer;
            this.uiPanelVariables.Location = new System.Drawing.Point(4, 0);
            this.uiPanelVariables.Name = "uiPanelVariables";
            this.uiPanelVariables.Size = new System.Drawing.Size(330, 176);
            this.uiPanelVariables.TabIndex = 4;
            this.uiPanelVariables.Text = "<Variables>";
            this.uiPanelVariables.TextAlignment = Janus.Windows.UI.Dock.PanelTextAlignment.Center;
            // 
            // uiPanelVariablesContainer
            // 
            this.uiPanelVariablesContainer.Controls.Add(this.lvVariablesSpy);
            this.uiPanelVariablesContainer.Location = new System.Drawing.Point(1, 23);
            this.uiPanelVariablesContainer.Name = "uiPanelVariablesContainer";
            this.uiPanelVariablesContainer.Size = new System.Drawing.Size(328, 152);
            this.uiPanelVariablesContainer.TabIndex = 0;
            // 
            // lvVariablesSpy
            // 
            this.lvVariablesSpy.AllowContextMenu = false;
            this.lvVariablesSpy.AllowSuppressVariables = false;
            this.lvVariablesSpy.ChangedVariableColor = System.Drawing.Color.Blue;
            this.lvVariablesSpy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvVariablesSpy.EnableItemEdition = false;
            this.lvVariablesSpy.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvVariablesSpy.ListViewBackColor = System.Drawing.SystemColors.Window;
            this.lvVariablesSpy.Location = new System.Drawing.Point(0, 0);
            this.lvVariablesSpy.Name = "lvVariablesSpy";
            this.lvVariablesSpy.ShowDataTypeColumn = false;
            this.lvVariablesSpy.ShowDescriptionColumn = false;
            this.lvVariablesSpy.ShowMenuCommandBar = false;
            this.lvVariablesSpy.ShowStandardCommandBar = false;
            this.lvVariablesSpy.Size = new System.Drawing.Size(328, 152);
            this.lvVariablesSpy.TabIndex = 1;
            this.lvVariablesSpy.VariableList = ((Mitanor.MelnoRen.PaseoObjects.VariableCollection)(resources.GetObject("lvVariablesSpy.VariableList")));
            this.lvVariablesSpy.VariablesCopied = ((Mitanor.MelnoRen.PaseoObjects.VariableCollection)(resources.GetObject("lvVariablesSpy.VariablesCopied")));
            // 
            // uiPanelNavigation
            // 
            this.uiPanelNavigation.ImageIndex = 44;
            this.uiPanelNavigation.InnerContainer = this.uiPanelNavigationContainer;
            this.uiPanelNavigation.Location = new System.Drawing.Point(4, 180);
            this.uiPanelNavigation.Name = "uiPanelNavigation";
            this.uiPanelNavigation.Size = new System.Drawing.Size(330, 81);
            this.uiPanelNavigation.TabIndex = 4;
            this.uiPanelNavigation.Text = "<Navigation>";
            this.uiPanelNavigation.VisibleChanged += new System.EventHandler(this.uiPanelNavigation_VisibleChanged);
            // 
            // uiPanelNavigationContainer
            // 
            this.uiPanelNavigationContainer.Location = new System.Drawing.Point(1, 23);
            this.uiPanelNavigationContainer.Name = "uiPanelNavigationContainer";
            this.uiPanelNavigationContainer.Size = new System.Drawing.Size(328, 57);
            this.uiPanelNavigationContainer.TabIndex = 0;
            // 
            // uiPanelGroupProperties
            // 
            this.uiPanelGroupProperties.Location = new System.Drawing.Point(4, 265);
            this.uiPanelGroupProperties.Name = "uiPanelGroupProperties";
            this.uiPanelGroupProperties.Size = new System.Drawing.Size(330, 163);
            this.uiPanelGroupProperties.TabIndex = 5;
            // 
            // uiPanelProperties
            // 
            this.uiPanelProperties.AllowPanelDrag = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanelProperties.AllowPanelDrop = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanelProperties.CaptionDoubleClickAction = Janus.Windows.UI.Dock.CaptionDoubleClickAction.DoDockUndock;
            this.uiPanelProperties.ImageIndex = 28;
            this.uiPanelProperties.InnerContainer = this.uiPanelPropertiesContainer;
            this.uiPanelProperties.Location = new System.Drawing.Point(0, 0);
            this.uiPanelProperties.Name = "uiPanelProperties";
            this.uiPanelProperties.Size = new System.Drawing.Size(330, 80);
            this.uiPanelProperties.TabIndex = 4;
            this.uiPanelProperties.Text = "<Properties>";
            this.uiPanelProperties.TextAlignment = Janus.Windows.UI.Dock.PanelTextAlignment.Center;
            // 
            // uiPanelPropertiesContainer
            // 
            this.uiPanelPropertiesContainer.Location = new System.Drawing.Point(1, 23);
            this.uiPanelPropertiesContainer.Name = "uiPanelPropertiesContainer";
            this.uiPanelPropertiesContainer.Size = new System.Drawing.Size(328, 56);
            this.uiPanelPropertiesContainer.TabIndex = 0;
            // 
            // uiPanelLog
            // 
            this.uiPanelLog.AllowPanelDrag = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanelLog.AllowPanelDrop = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanelLog.CaptionDoubleClickAction = Janus.Windows.UI.Dock.CaptionDoubleClickAction.DoDockUndock;
            this.uiPanelLog.ImageIndex = 16;
            this.uiPanelLog.InnerContainer = this.uiPanelLogContainer;
            this.uiPanelLog.Location = new System.Drawing.Point(0, 84);
            this.uiPanelLog.Name = "uiPanelLog";
            this.uiPanelLog.Size = new System.Drawing.Size(330, 79);
            this.uiPanelLog.TabIndex = 4;
            this.uiPanelLog.Text = "<Log>";
            this.uiPanelLog.TextAlignment = Janus.Windows.UI.Dock.PanelTextAlignment.Center;
            // 
            // uiPanelLogContainer
            // 
            this.uiPanelLogContainer.Location = new System.Drawing.Point(1, 23);
            this.uiPanelLogContainer.Name = "uiPanelLogContainer";
            this.uiPanelLogContainer.Size = new System.Drawing.Size(328, 55);
            this.uiPanelLogContainer.TabIndex = 0;
            // 
            // uiPanelDetails
            // 
            this.uiPanelDetails.CaptionDoubleClickAction = Janus.Windows.UI.Dock.CaptionDoubleClickAction.DoDockUndock;
            this.uiPanelDetails.CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanelDetails.CloseButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanelDetails.ImageIndex = 6;
            this.uiPanelDetails.InnerContainer = this.uiPanelDetailsContainer;
            this.uiPanelDetails.InnerContainerFormatStyle.BackColorAlphaMode = Janus.Windows.UI.AlphaMode.Transparent;
            this.uiPanelDetails.Location = new System.Drawing.Point(203, 129);
            this.uiPanelDetails.Name = "uiPanelDetails";
            this.uiPanelDetails.Size = new System.Drawing.Size(303, 428);
            this.uiPanelDetails.TabIndex = 4;
            this.uiPanelDetails.Text = "<Details View>";
            this.uiPanelDetails.TextAlignment = Janus.Windows.UI.Dock.PanelTextAlignment.Center;
            this.uiPanelDetails.VisibleChanged += new System.EventHandler(this.uiPanelDetails_VisibleChanged);
            // 
            // uiPanelDetailsContainer
            // 
            this.uiPanelDetailsContainer.Controls.Add(this.uiTabDetails);
            this.uiPanelDetailsContainer.Location = new System.Drawing.Point(1, 1);
            this.uiPanelDetailsContainer.Name = "uiPanelDetailsContainer";
            this.uiPanelDetailsContainer.Size = new System.Drawing.Size(301, 426);
            this.uiPanelDetailsContainer.TabIndex = 0;
            // 
            // uiTabDetails
            // 
            this.uiCommandMgr.SetContextMenu(this.uiTabDetails, this.cmLoop);
            this.uiTabDetails.Controls.Add(this.tpPageMasterView);
            this.uiTabDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiTabDetails.ImageList = this.ilToolbar;
            this.uiTabDetails.Location = new System.Drawing.Point(0, 0);
            this.uiTabDetails.Name = "uiTabDetails";
            this.uiTabDetails.PanelFormatStyle.BackColor = System.Drawing.SystemColors.Control;
            this.uiTabDetails.PanelFormatStyle.BackColorAlphaMode = Janus.Windows.UI.AlphaMode.Global;
            this.uiTabDetails.PanelFormatStyle.BackColorGradient = System.Drawing.Color.White;
            this.uiTabDetails.PanelFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
            this.uiTabDetails.ShowFocusRectangle = false;
            this.uiTabDetails.Size = new System.Drawing.Size(301, 426);
            this.uiTabDetails.TabIndex = 1;
            this.uiTabDetails.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
            this.tpPageMasterView});
            this.uiTabDetails.TabsStateStyles.SelectedFormatStyle.FontBold = Janus.Windows.UI.TriState.True;
            this.uiTabDetails.VisualStyle = Janus.Windows.UI.Tab.TabVisualStyle.Standard;
            this.uiTabDetails.SelectedTabChanged += new Janus.Windows.UI.Tab.TabEventHandler(this.uiTabDetails_SelectedTabChanged);
            // 
            // tpPageMasterView
            // 
            this.tpPageMasterView.Controls.Add(this.masterView);
            this.tpPageMasterView.ImageIndex = 49;
            this.tpPageMasterView.Location = new System.Drawing.Point(1, 23);
            this.tpPageMasterView.Name = "tpPageMasterView";
            this.tpPageMasterView.Size = new System.Drawing.Size(299, 402);
            this.tpPageMasterView.TabIndex = 0;
            this.tpPageMasterView.Text = "<MasterView>";
            // 
            // masterView
            // 
            this.masterView.AllowDrop = true;
            this.masterView.AutoScroll = true;
            this.masterView.BackColor = System.Drawing.Color.White;
            this.masterView.CanChangeDst = false;
            this.masterView.CanChangeOrg = false;
            this.masterView.CanDrawNode = false;
            this.masterView.CanReflexLink = false;
            this.masterView.CurrentDefLink = null;
            this.masterView.Cursor = System.Windows.Forms.Cursors.Hand;
            this.masterView.CursorSetting = Lassalle.Flow.CursorSetting.DrawLink;
            this.masterView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.masterView.Font = new System.Drawing.Font("Verdana", 12F);
            this.masterView.Location = new System.Drawing.Point(0, 0);
            this.masterView.LoopAddFlows = ((System.Collections.SortedList)(resources.GetObject("masterView.LoopAddFlows")));
            this.masterView.Name = "masterView";
            this.masterView.RepaintInterval = 50D;
            this.masterView.ScrollbarsDisplayMode = Lassalle.Flow.ScrollbarsDisplayMode.Full;
            this.masterView.Size = new System.Drawing.Size(299, 402);
            this.masterView.TabIndex = 0;
            // 
            // uiCommandMgr
            // 
            this.uiCommandMgr.AllowCustomize = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandMgr.BottomRebar = this.BottomRebar1;
            this.uiCommandMgr.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this.jcbMenu,
            this.jcbStandard,
            this.jcbCommands,
            this.jcbCommunication,
            this.jcbExecutionMenu});
            this.uiCommandMgr.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuAutomaticLayout,
            this.mnuChooseTarget,
            this.mnuClear,
            this.mnuClose,
            this.mnuCloseAllLoopPagesButThis,
            this.mnuCloseAllLoopPages,
            this.mnuCloseLoopPage,
            this.mnuCopy,
            this.mnuCompileScenario,
            this.mnuCut,
            this.mnuDelete,
            this.mnuDeleteAllBreakpoints,
            this.mnuDisable,
            this.mnuDisplay,
            this.mnuEdit,
            this.mnuEditCondition,
            this.mnuEnable,
            this.mnuExecution,
            this.mnuExecutionDisplay,
            this.mnuExecutionMonitor,
            this.mnuFileExchange,
            this.mnuFileExchangeGet,
            this.mnuFileExchangePut,
            this.mnuHide,
            this.mnuImplement,
            this.mnuIPAddress,
            this.mnuLabelIP,
            this.mnuLabelPort,
            this.mnuNodeProperties,
            this.mnuPanels,
            this.mnuPaste,
            this.mnuPause,
            this.mnuPlay,
            this.mnuPlayStepByStep,
            this.mnuPortValue,
            this.mnuPrintReport,
            this.mnuRealTimeTracking,
            this.mnuRename,
            this.mnuRefresh,
            this.mnuReport,
            this.mnuSaveReportAs,
            this.mnuScenario,
            this.mnuSelectAll,
            this.mnuSetLinkFormulaVisible,
            this.mnuShow,
            this.mnuShowDetails,
            this.mnuShowFormulas,
            this.mnuShowNavigationTree,
            this.mnuShowNoteNodes,
            this.mnuShowProperties,
            this.mnuShowLog,
            this.mnuShowVariables,
            this.mnuStateChangers,
            this.mnuStateComplete,
            this.mnuStateDisable,
            this.mnuStateError,
            this.mnuStateStandBy,
            this.mnuStateWaiting,
            this.mnuStop,
            this.mnuToggleBreakpoint,
            this.mnuViewAllReport,
            this.mnuViewTreatmentLog,
            this.mnuWrapperHelp,
            this.mnuZoomLevel});
            this.uiCommandMgr.ContainerControl = this;
            this.uiCommandMgr.ContextMenus.AddRange(new Janus.Windows.UI.CommandBars.UIContextMenu[] {
            this.cmLoop,
            this.cmAddFlow,
            this.cmExecution});
            this.uiCommandMgr.Id = new System.Guid("d1d30885-e1da-4995-bd65-92d88e9828dc");
            this.uiCommandMgr.ImageList = this.ilToolbar;
            this.uiCommandMgr.LeftRebar = this.LeftRebar1;
            this.uiCommandMgr.RightRebar = this.RightRebar1;
            this.uiCommandMgr.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandMgr.ShowShortcutInToolTips = true;
            this.uiCommandMgr.TopRebar = this.TopRebar1;
            this.uiCommandMgr.CommandPopup += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.uiCommandMgr_CommandPopup);
            this.uiCommandMgr.CommandClick += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.uiCommandMgr_CommandClick);
            // 
            // cmLoop
            // 
            this.cmLoop.CommandManager = this.uiCommandMgr;
            this.cmLoop.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuCloseLoopPage1,
            this.mnuCloseAllLoopPages1,
            this.mnuCloseAllLoopPagesButThis1});
            this.cmLoop.Key = "cmLoop";
            this.cmLoop.Popup += new System.EventHandler(this.cmLoop_Popup);
            // 
            // mnuCloseLoopPage1
            // 
            this.mnuCloseLoopPage1.Key = "mnuCloseLoopPage";
            this.mnuCloseLoopPage1.Name = "mnuCloseLoopPage1";
            // 
            // mnuCloseAllLoopPages1
            // 
            this.mnuCloseAllLoopPages1.Key = "mnuCloseAllLoopPages";
            this.mnuCloseAllLoopPages1.Name = "mnuCloseAllLoopPages1";
            // 
            // mnuCloseAllLoopPagesButThis1
            // 
            this.mnuCloseAllLoopPagesButThis1.Key = "mnuCloseAllLoopPagesButThis";
            this.mnuCloseAllLoopPagesButThis1.Name = "mnuCloseAllLoopPagesButThis1";
            // 
            // BottomRebar1
            // 
            this.BottomRebar1.CommandManager = this.uiCommandMgr;
            this.BottomRebar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomRebar1.Location = new System.Drawing.Point(0, 0);
            this.BottomRebar1.Name = "BottomRebar1";
            this.BottomRebar1.Size = new System.Drawing.Size(0, 0);
            this.BottomRebar1.TabIndex = 0;
            // 
            // jcbMenu
            // 
            this.jcbMenu.CommandBarType = Janus.Windows.UI.CommandBars.CommandBarType.Menu;
            this.jcbMenu.CommandManager = this.uiCommandMgr;
            this.jcbMenu.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuEdit1,
            this.mnuDisplay1,
            this.mnuScenario1});
            this.jcbMenu.Key = "jcbMenu";
            this.jcbMenu.Location = new System.Drawing.Point(0, 0);
            this.jcbMenu.LockCommandBar = Janus.Windows.UI.InheritableBoolean.True;
            this.jcbMenu.Name = "jcbMenu";
            this.jcbMenu.RowIndex = 0;
            this.jcbMenu.Size = new System.Drawing.Size(843, 24);
            this.jcbMenu.TabIndex = 0;
            this.jcbMenu.Text = "<jcbMenu>";
            this.jcbMenu.EnabledChanged += new System.EventHandler(this.jcb_EnabledChanged);
            // 
            // mnuEdit1
            // 
            this.mnuEdit1.Key = "mnuEdit";
            this.mnuEdit1.Name = "mnuEdit1";
            // 
            // mnuDisplay1
            // 
            this.mnuDisplay1.Key = "mnuDisplay";
            this.mnuDisplay1.Name = "mnuDisplay1";
            // 
            // mnuScenario1
            // 
            this.mnuScenario1.Key = "mnuScenario";
            this.mnuScenario1.Name = "mnuScenario1";
            // 
            // jcbStandard
            // 
            this.jcbStandard.CommandManager = this.uiCommandMgr;
            this.jcbStandard.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuCompileScenario2,
            this.mnuExecutionMonitor1,
            this.Separator3,
            this.mnuCut2,
            this.mnuCopy2,
            this.mnuPaste2,
            this.Separator4,
            this.mnuDelete2,
            this.Separator5,
            this.mnuAutomaticLayout2});
            this.jcbStandard.CommandsStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this.jcbStandard.Key = "jcbStandard";
            this.jcbStandard.Location = new System.Drawing.Point(0, 48);
            this.jcbStandard.Name = "jcbStandard";
            this.jcbStandard.RowIndex = 2;
            this.jcbStandard.Size = new System.Drawing.Size(182, 26);
            this.jcbStandard.TabIndex = 1;
            this.jcbStandard.Text = "<jcbStandard>";
            this.jcbStandard.EnabledChanged += new System.EventHandler(this.jcb_EnabledChanged);
            // 
            // mnuCompileScenario2
            // 
            this.mnuCompileScenario2.Key = "mnuCompileScenario";
            this.mnuCompileScenario2.Name = "mnuCompileScenario2";
            // 
            // mnuExecutionMonitor1
            // 
            this.mnuExecutionMonitor1.Key = "mnuExecutionMonitor";
            this.mnuExecutionMonitor1.Name = "mnuExecutionMonitor1";
            // 
            // Separator3
            // 
            this.Separator3.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator3.Key = "Separator";
            this.Separator3.Name = "Separator3";
            // 
            // mnuCut2
            // 
            this.mnuCut2.Key = "mnuCut";
            this.mnuCut2.Name = "mnuCut2";
            // 
            // mnuCopy2
            // 
            this.mnuCopy2.Key = "mnuCopy";
            this.mnuCopy2.Name = "mnuCopy2";
            // 
            // mnuPaste2
            // 
            this.mnuPaste2.Key = "mnuPaste";
            this.mnuPaste2.Name = "mnuPaste2";
            // 
            // Separator4
            // 
            this.Separator4.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator4.Key = "Separator";
            this.Separator4.Name = "Separator4";
            // 
            // mnuDelete2
            // 
            this.mnuDelete2.Key = "mnuDelete";
            this.mnuDelete2.Name = "mnuDelete2";
            // 
            // Separator5
            // 
            this.Separator5.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator5.Key = "Separator";
            this.Separator5.Name = "Separator5";
            // 
            // mnuAutomaticLayout2
            // 
            this.mnuAutomaticLayout2.Key = "mnuAutomaticLayout";
            this.mnuAutomaticLayout2.Name = "mnuAutomaticLayout2";
            // 
            // jcbCommands
            // 
            this.jcbCommands.CommandManager = this.uiCommandMgr;
            this.jcbCommands.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuPlay1,
            this.mnuPlayStepByStep1,
            this.mnuStop1,
            this.Separator10,
            this.mnuRefresh1,
            this.Separator14,
            this.mnuRealTimeTracking2});
            this.jcbCommands.FloatingLocation = new System.Drawing.Point(38, 214);
            this.jcbCommands.FloatingSize = new System.Drawing.Size(503, 44);
            this.jcbCommands.Key = "jcbCommands";
            this.jcbCommands.Location = new System.Drawing.Point(0, 74);
            this.jcbCommands.MergeRowOrder = 1;
            this.jcbCommands.Name = "jcbCommands";
            this.jcbCommands.RowIndex = 3;
            this.jcbCommands.Size = new System.Drawing.Size(513, 26);
            this.jcbCommands.TabIndex = 3;
            this.jcbCommands.Text = "<jcbCommands>";
            this.jcbCommands.EnabledChanged += new System.EventHandler(this.jcb_EnabledChanged);
            // 
            // mnuPlay1
            // 
            this.mnuPlay1.Key = "mnuPlay";
            this.mnuPlay1.Name = "mnuPlay1";
            // 
            // mnuPlayStepByStep1
            // 
            this.mnuPlayStepByStep1.Key = "mnuPlayStepByStep";
            this.mnuPlayStepByStep1.Name = "mnuPlayStepByStep1";
            // 
            // mnuStop1
            // 
            this.mnuStop1.Key = "mnuStop";
            this.mnuStop1.Name = "mnuStop1";
            // 
            // Separator10
            // 
            this.Separator10.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator10.Key = "Separator";
            this.Separator10.Name = "Separator10";
            // 
            // mnuRefresh1
            // 
            this.mnuRefresh1.Key = "mnuRefresh";
            this.mnuRefresh1.Name = "mnuRefresh1";
            // 
            // Separator14
            // 
            this.Separator14.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator14.Key = "Separator";
            this.Separator14.Name = "Separator14";
            // 
            // mnuRealTimeTracking2
            // 
            this.mnuRealTimeTracking2.Key = "mnuRealTimeTracking";
            this.mnuRealTimeTracking2.Name = "mnuRealTimeTracking2";
            // 
            // jcbCommunication
            // 
            this.jcbCommunication.CommandManager = this.uiCommandMgr;
            this.jcbCommunication.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuLabelIP1,
            this.mnuIPAddress1,
            this.mnuChooseTarget1,
            this.Separator11,
            this.mnuLabelPort1,
            this.mnuPortValue1});
            this.jcbCommunication.Key = "jcbCommunication";
            this.jcbCommunication.Location = new System.Drawing.Point(0, 100);
            this.jcbCommunication.MergeRowOrder = 2;
            this.jcbCommunication.Name = "jcbCommunication";
            this.jcbCommunication.RowIndex = 4;
            this.jcbCommunication.Size = new System.Drawing.Size(444, 26);
            this.jcbCommunication.TabIndex = 4;
            this.jcbCommunication.Text = "<jcbCommunication>";
            this.jcbCommunication.EnabledChanged += new System.EventHandler(this.jcb_EnabledChanged);
            // 
            // mnuLabelIP1
            // 
            this.mnuLabelIP1.Key = "mnuLabelIP";
            this.mnuLabelIP1.Name = "mnuLabelIP1";
            // 
            // mnuIPAddress1
            // 
            this.mnuIPAddress1.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Text;
            this.mnuIPAddress1.Key = "mnuIPAddress";
            this.mnuIPAddress1.Name = "mnuIPAddress1";
            // 
            // mnuChooseTarget1
            // 
            this.mnuChooseTarget1.ControlWidth = 20;
            this.mnuChooseTarget1.Key = "mnuChooseTarget";
            this.mnuChooseTarget1.Name = "mnuChooseTarget1";
            // 
            // Separator11
            // 
            this.Separator11.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator11.Key = "Separator";
            this.Separator11.Name = "Separator11";
            // 
            // mnuLabelPort1
            // 
            this.mnuLabelPort1.Key = "mnuLabelPort";
            this.mnuLabelPort1.Name = "mnuLabelPort1";
            // 
            // mnuPortValue1
            // 
            this.mnuPortValue1.Key = "mnuPortValue";
            this.mnuPortValue1.Name = "mnuPortValue1";
            // 
            // jcbExecutionMenu
            // 
            this.jcbExecutionMenu.CommandBarType = Janus.Windows.UI.CommandBars.CommandBarType.Menu;
            this.jcbExecutionMenu.CommandManager = this.uiCommandMgr;
            this.jcbExecutionMenu.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuExecution3,
            this.mnuReport1,
            this.mnuExecutionDisplay1});
            this.jcbExecutionMenu.Key = "jcbExecutionMenu";
            this.jcbExecutionMenu.Location = new System.Drawing.Point(0, 24);
            this.jcbExecutionMenu.LockCommandBar = Janus.Windows.UI.InheritableBoolean.True;
            this.jcbExecutionMenu.Name = "jcbExecutionMenu";
            this.jcbExecutionMenu.RowIndex = 1;
            this.jcbExecutionMenu.Size = new System.Drawing.Size(843, 24);
            this.jcbExecutionMenu.TabIndex = 5;
            this.jcbExecutionMenu.Text = "<jcbExecutionMenu>";
            this.jcbExecutionMenu.EnabledChanged += new System.EventHandler(this.jcb_EnabledChanged);
            // 
            // mnuExecution3
            // 
            this.mnuExecution3.Key = "mnuExecution";
            this.mnuExecution3.Name = "mnuExecution3";
            // 
            // mnuReport1
            // 
            this.mnuReport1.Key = "mnuReport";
            this.mnuReport1.Name = "mnuReport1";
            // 
            // mnuExecutionDisplay1
            // 
            this.mnuExecutionDisplay1.Key = "mnuExecutionDisplay";
            this.mnuExecutionDisplay1.Name = "mnuExecutionDisplay1";
            // 
            // mnuAutomaticLayout
            // 
            this.mnuAutomaticLayout.ImageIndex = 43;
            this.mnuAutomaticLayout.Key = AUTOMATIC_LAYOUT_COMMAND_KEY_PREFIX;
            this.mnuAutomaticLayout.Name = "mnuAutomaticLayout";
            this.mnuAutomaticLayout.Text = "<Automatic Layout>";
            // 
            // mnuChooseTarget
            // 
            this.mnuChooseTarget.CommandType = Janus.Windows.UI.CommandBars.CommandType.ComboBoxControl;
            this.mnuChooseTarget.ControlWidth = 20;
            this.mnuChooseTarget.Key = "mnuChooseTarget";
            this.mnuChooseTarget.Name = "mnuChooseTarget";
            this.mnuChooseTarget.Text = "<Choose Target>";
            // 
            // mnuClear
            // 
            this.mnuClear.ImageIndex = 3;
            this.mnuClear.Key = "mnuClear";
            this.mnuClear.Name = "mnuClear";
            this.mnuClear.Text = "<Clear>";
            // 
            // mnuClose
            // 
            this.mnuClose.Key = "mnuClose";
            this.mnuClose.Name = "mnuClose";
            this.mnuClose.Text = "<Close>";
            // 
            // mnuCloseAllLoopPagesButThis
            // 
            this.mnuCloseAllLoopPagesButThis.Key = "mnuCloseAllLoopPagesButThis";
            this.mnuCloseAllLoopPagesButThis.Name = "mnuCloseAllLoopPagesButThis";
            this.mnuCloseAllLoopPagesButThis.Text = "<Close All But This>";
            // 
            // mnuCloseAllLoopPages
            // 
            this.mnuCloseAllLoopPages.Key = "mnuCloseAllLoopPages";
            this.mnuCloseAllLoopPages.Name = "mnuCloseAllLoopPages";
            this.mnuCloseAllLoopPages.Text = "<Close All>";
            // 
            // mnuCloseLoopPage
            // 
            this.mnuCloseLoopPage.ImageIndex = 9;
            this.mnuCloseLoopPage.Key = "mnuCloseLoopPage";
            this.mnuCloseLoopPage.Name = "mnuCloseLoopPage";
            this.mnuCloseLoopPage.Text = "<Close Loop Page>";
            // 
            // mnuCopy
            // 
            this.mnuCopy.ImageIndex = 0;
            this.mnuCopy.Key = "mnuCopy";
            this.mnuCopy.Name = "mnuCopy";
            this.mnuCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            this.mnuCopy.Text = "<Copy>";
            // 
            // mnuCompileScenario
            // 
            this.mnuCompileScenario.ImageIndex = 40;
            this.mnuCompileScenario.Key = "mnuCompileScenario";
            this.mnuCompileScenario.Name = "mnuCompileScenario";
            this.mnuCompileScenario.Shortcut = System.Windows.Forms.Shortcut.F6;
            this.mnuCompileScenario.Text = "<Validate Scenario>";
            // 
            // mnuCut
            // 
            this.mnuCut.ImageIndex = 1;
            this.mnuCut.Key = "mnuCut";
            this.mnuCut.Name = "mnuCut";
            this.mnuCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            this.mnuCut.Text = "<Cut>";
            // 
            // mnuDelete
            // 
            this.mnuDelete.ImageIndex = 2;
            this.mnuDelete.Key = "mnuDelete";
            this.mnuDelete.Name = "mnuDelete";
            this.mnuDelete.Shortcut = System.Windows.Forms.Shortcut.Del;
            this.mnuDelete.Text = "<Delete>";
            // 
            // mnuDeleteAllBreakpoints
            // 
            this.mnuDeleteAllBreakpoints.Key = "mnuDeleteAllBreakpoints";
            this.mnuDeleteAllBreakpoints.Name = "mnuDeleteAllBreakpoints";
            this.mnuDeleteAllBreakpoints.Text = "<Delete All Breakpoints>";
            // 
            // mnuDisable
            // 
            this.mnuDisable.Key = "mnuDisable";
            this.mnuDisable.Name = "mnuDisable";
            this.mnuDisable.Text = "<Disable>";
            // 
            // mnuDisplay
            // 
            this.mnuDisplay.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuShowNavigationTree4,
            this.mnuShowNoteNodes1,
            this.mnuShowFormulas1,
            this.mnuAutomaticLayout1});
            this.mnuDisplay.Key = "mnuDisplay";
            this.mnuDisplay.MergeOrder = 1;
            this.mnuDisplay.MergeType = Janus.Windows.UI.CommandBars.CommandMergeType.NoMerge;
            this.mnuDisplay.Name = "mnuDisplay";
            this.mnuDisplay.Text = "<Display>";
            // 
            // mnuShowNavigationTree4
            // 
            this.mnuShowNavigationTree4.Key = "mnuShowNavigationTree";
            this.mnuShowNavigationTree4.Name = "mnuShowNavigationTree4";
            // 
            // mnuShowNoteNodes1
            // 
            this.mnuShowNoteNodes1.Key = "mnuShowNoteNodes";
            this.mnuShowNoteNodes1.Name = "mnuShowNoteNodes1";
            // 
            // mnuShowFormulas1
            // 
            this.mnuShowFormulas1.Key = "mnuShowFormulas";
            this.mnuShowFormulas1.Name = "mnuShowFormulas1";
            // 
            // mnuAutomaticLayout1
            // 
            this.mnuAutomaticLayout1.Key = "mnuAutomaticLayout";
            this.mnuAutomaticLayout1.Name = "mnuAutomaticLayout1";
            // 
            // mnuEdit
            // 
            this.mnuEdit.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuCut1,
            this.mnuCopy1,
            this.mnuPaste1,
            this.mnuDelete1,
            this.Separator1,
            this.mnuImplement1,
            this.mnuRename1,
            this.Separator2,
            this.mnuClear1,
            this.mnuSelectAll1});
            this.mnuEdit.Key = "mnuEdit";
            this.mnuEdit.MergeOrder = 0;
            this.mnuEdit.MergeType = Janus.Windows.UI.CommandBars.CommandMergeType.Add;
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Text = "<Edit>";
            // 
            // mnuCut1
            // 
            this.mnuCut1.Key = "mnuCut";
            this.mnuCut1.Name = "mnuCut1";
            // 
            // mnuCopy1
            // 
            this.mnuCopy1.Key = "mnuCopy";
            this.mnuCopy1.Name = "mnuCopy1";
            // 
            // mnuPaste1
            // 
            this.mnuPaste1.Key = "mnuPaste";
            this.mnuPaste1.Name = "mnuPaste1";
            // 
            // mnuDelete1
            // 
            this.mnuDelete1.Key = "mnuDelete";
            this.mnuDelete1.Name = "mnuDelete1";
            // 
            // Separator1
            // 
            this.Separator1.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator1.Key = "Separator";
            this.Separator1.Name = "Separator1";
            // 
            // mnuImplement1
            // 
            this.mnuImplement1.Key = "mnuImplement";
            this.mnuImplement1.Name = "mnuImplement1";
            // 
            // mnuRename1
            // 
            this.mnuRename1.Key = "mnuRename";
            this.mnuRename1.Name = "mnuRename1";
            // 
            // Separator2
            // 
            this.Separator2.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator2.Key = "Separator";
            this.Separator2.Name = "Separator2";
            // 
            // mnuClear1
            // 
            this.mnuClear1.Key = "mnuClear";
            this.mnuClear1.Name = "mnuClear1";
            // 
            // mnuSelectAll1
            // 
            this.mnuSelectAll1.Key = "mnuSelectAll";
            this.mnuSelectAll1.Name = "mnuSelectAll1";
            // 
            // mnuEditCondition
            // 
            this.mnuEditCondition.ImageIndex = 11;
            this.mnuEditCondition.Key = "mnuEditCondition";
            this.mnuEditCondition.Name = "mnuEditCondition";
            this.mnuEditCondition.Text = "<Edit Condition>";
            // 
            // mnuEnable
            // 
            this.mnuEnable.Key = "mnuEnable";
            this.mnuEnable.Name = "mnuEnable";
            this.mnuEnable.Text = "<Enable>";
            // 
            // mnuExecution
            // 
            this.mnuExecution.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuPlay3,
            this.mnuPlayStepByStep2,
            this.mnuStop3,
            this.Separator18,
            this.mnuStateChangers2,
            this.mnuToggleBreakpoint2,
            this.mnuDeleteAllBreakpoints1,
            this.Separator12,
            this.mnuClose1});
            this.mnuExecution.Key = "mnuExecution";
            this.mnuExecution.Name = "mnuExecution";
            this.mnuExecution.Text = "<Execution>";
            // 
            // mnuPlay3
            // 
            this.mnuPlay3.Key = "mnuPlay";
            this.mnuPlay3.Name = "mnuPlay3";
            // 
            // mnuPlayStepByStep2
            // 
            this.mnuPlayStepByStep2.Key = "mnuPlayStepByStep";
            this.mnuPlayStepByStep2.Name = "mnuPlayStepByStep2";
            // 
            // mnuStop3
            // 
            this.mnuStop3.Key = "mnuStop";
            this.mnuStop3.Name = "mnuStop3";
            // 
            // Separator18
            // 
            this.Separator18.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator18.Key = "Separator";
            this.Separator18.Name = "Separator18";
            // 
            // mnuStateChangers2
            // 
            this.mnuStateChangers2.Key = "mnuStateChangers";
            this.mnuStateChangers2.Name = "mnuStateChangers2";
            // 
            // mnuToggleBreakpoint2
            // 
            this.mnuToggleBreakpoint2.Key = "mnuToggleBreakpoint";
            this.mnuToggleBreakpoint2.Name = "mnuToggleBreakpoint2";
            // 
            // mnuDeleteAllBreakpoints1
            // 
            this.mnuDeleteAllBreakpoints1.Key = "mnuDeleteAllBreakpoints";
            this.mnuDeleteAllBreakpoints1.Name = "mnuDeleteAllBreakpoints1";
            // 
            // Separator12
            // 
            this.Separator12.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator12.Key = "Separator";
            this.Separator12.Name = "Separator12";
            // 
            // mnuClose1
            // 
            this.mnuClose1.Key = "mnuClose";
            this.mnuClose1.Name = "mnuClose1";
            // 
            // mnuExecutionDisplay
            // 
            this.mnuExecutionDisplay.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuShowLog2,
            this.mnuShowVariables2,
            this.mnuShowProperties2});
            this.mnuExecutionDisplay.Key = "mnuExecutionDisplay";
            this.mnuExecutionDisplay.Name = "mnuExecutionDisplay";
            this.mnuExecutionDisplay.Text = "<Execution Display>";
            // 
            // mnuShowLog2
            // 
            this.mnuShowLog2.Key = "mnuShowLog";
            this.mnuShowLog2.Name = "mnuShowLog2";
            // 
            // mnuShowVariables2
            // 
            this.mnuShowVariables2.Key = "mnuShowVariables";
            this.mnuShowVariables2.Name = "mnuShowVariables2";
            // 
            // mnuShowProperties2
            // 
            this.mnuShowProperties2.Key = "mnuShowProperties";
            this.mnuShowProperties2.Name = "mnuShowProperties2";
            // 
            // mnuExecutionMonitor
            // 
            this.mnuExecutionMonitor.ImageIndex = 21;
            this.mnuExecutionMonitor.Key = "mnuExecutionMonitor";
            this.mnuExecutionMonitor.Name = "mnuExecutionMonitor";
            this.mnuExecutionMonitor.Shortcut = System.Windows.Forms.Shortcut.F4;
            this.mnuExecutionMonitor.Text = "<Execution Monitor>";
            // 
            // mnuFileExchange
            // 
            this.mnuFileExchange.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuFileExchangePut1,
            this.mnuFileExchangeGet1});
            this.mnuFileExchange.ImageIndex = 45;
            this.mnuFileExchange.Key = "mnuFileExchange";
            this.mnuFileExchange.Name = "mnuFileExchange";
            this.mnuFileExchange.Text = "<File Exchange>";
            // 
            // mnuFileExchangePut1
            // 
            this.mnuFileExchangePut1.Key = "mnuFileExchangePut";
            this.mnuFileExchangePut1.Name = "mnuFileExchangePut1";
            // 
            // mnuFileExchangeGet1
            // 
            this.mnuFileExchangeGet1.Key = "mnuFileExchangeGet";
            this.mnuFileExchangeGet1.Name = "mnuFileExchangeGet1";
            // 
            // mnuFileExchangeGet
            // 
            this.mnuFileExchangeGet.ImageIndex = 46;
            this.mnuFileExchangeGet.Key = "mnuFileExchangeGet";
            this.mnuFileExchangeGet.Name = "mnuFileExchangeGet";
            this.mnuFileExchangeGet.Text = "<Get>";
            // 
            // mnuFileExchangePut
            // 
            this.mnuFileExchangePut.ImageIndex = 47;
            this.mnuFileExchangePut.Key = "mnuFileExchangePut";
            this.mnuFileExchangePut.Name = "mnuFileExchangePut";
            this.mnuFileExchangePut.Text = "<Put>";
            // 
            // mnuHide
            // 
            this.mnuHide.Key = "mnuHide";
            this.mnuHide.Name = "mnuHide";
            this.mnuHide.Tag = false;
            this.mnuHide.Text = "<Hide>";
            // 
            // mnuImplement
            // 
            this.mnuImplement.ImageIndex = 12;
            this.mnuImplement.Key = "mnuImplement";
            this.mnuImplement.Name = "mnuImplement";
            this.mnuImplement.Text = "<Implement>";
            // 
            // mnuIPAddress
            // 
            this.mnuIPAddress.CommandType = Janus.Windows.UI.CommandBars.CommandType.ComboBoxControl;
            this.mnuIPAddress.Key = "mnuIPAddress";
            this.mnuIPAddress.Name = "mnuIPAddress";
            this.mnuIPAddress.Text = "<IP Address>";
            // 
            // mnuLabelIP
            // 
            this.mnuLabelIP.CommandType = Janus.Windows.UI.CommandBars.CommandType.ComboBoxControl;
            this.mnuLabelIP.ControlWidth = 160;
            this.mnuLabelIP.Key = "mnuLabelIP";
            this.mnuLabelIP.Name = "mnuLabelIP";
            this.mnuLabelIP.Text = "<Label IP>";
            // 
            // mnuLabelPort
            // 
            this.mnuLabelPort.CommandType = Janus.Windows.UI.CommandBars.CommandType.ComboBoxControl;
            this.mnuLabelPort.Key = "mnuLabelPort";
            this.mnuLabelPort.Name = "mnuLabelPort";
            this.mnuLabelPort.Text = "<Label Port>";
            // 
            // mnuNodeProperties
            // 
            this.mnuNodeProperties.ImageIndex = 28;
            this.mnuNodeProperties.Key = "mnuNodeProperties";
            this.mnuNodeProperties.Name = "mnuNodeProperties";
            this.mnuNodeProperties.Text = "<Node Properties>";
            // 
            // mnuPanels
            // 
            this.mnuPanels.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuShowLog1,
            this.mnuShowVariables1});
            this.mnuPanels.Key = "mnuPanels";
            this.mnuPanels.Name = "mnuPanels";
            this.mnuPanels.Text = "<Panels>";
            // 
            // mnuShowLog1
            // 
            this.mnuShowLog1.Key = "mnuShowLog";
            this.mnuShowLog1.Name = "mnuShowLog1";
            // 
            // mnuShowVariables1
            // 
            this.mnuShowVariables1.Key = "mnuShowVariables";
            this.mnuShowVariables1.Name = "mnuShowVariables1";
            // 
            // mnuPaste
            // 
            this.mnuPaste.ImageIndex = 4;
            this.mnuPaste.Key = "mnuPaste";
            this.mnuPaste.Name = "mnuPaste";
            this.mnuPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            this.mnuPaste.Text = "<Paste>";
            // 
            // mnuPause
            // 
            this.mnuPause.ImageIndex = 25;
            this.mnuPause.Key = "mnuPause";
            this.mnuPause.Name = "mnuPause";
            this.mnuPause.Text = "<Pause>";
            // 
            // mnuPlay
            // 
            this.mnuPlay.ImageIndex = 23;
            this.mnuPlay.Key = "mnuPlay";
            this.mnuPlay.Name = "mnuPlay";
            this.mnuPlay.Shortcut = System.Windows.Forms.Shortcut.F5;
            this.mnuPlay.Text = "<Play>";
            // 
            // mnuPlayStepByStep
            // 
            this.mnuPlayStepByStep.ImageIndex = 39;
            this.mnuPlayStepByStep.Key = "mnuPlayStepByStep";
            this.mnuPlayStepByStep.Name = "mnuPlayStepByStep";
            this.mnuPlayStepByStep.Shortcut = System.Windows.Forms.Shortcut.F11;
            this.mnuPlayStepByStep.Text = "<Step by Step>";
            // 
            // mnuPortValue
            // 
            this.mnuPortValue.CommandType = Janus.Windows.UI.CommandBars.CommandType.ComboBoxControl;
            this.mnuPortValue.ControlWidth = 80;
            this.mnuPortValue.Key = "mnuPortValue";
            this.mnuPortValue.Name = "mnuPortValue";
            this.mnuPortValue.Text = "<Port Value>";
            // 
            // mnuPrintReport
            // 
            this.mnuPrintReport.Enabled = Janus.Windows.UI.InheritableBoolean.False;
            this.mnuPrintReport.ImageIndex = 38;
            this.mnuPrintReport.Key = "mnuPrintReport";
            this.mnuPrintReport.Name = "mnuPrintReport";
            this.mnuPrintReport.Text = "<Print Report>";
            // 
            // mnuRealTimeTracking
            // 
            this.mnuRealTimeTracking.CommandType = Janus.Windows.UI.CommandBars.CommandType.CheckBox;
            this.mnuRealTimeTracking.ImageIndex = 29;
            this.mnuRealTimeTracking.Key = "mnuRealTimeTracking";
            this.mnuRealTimeTracking.Name = "mnuRealTimeTracking";
            this.mnuRealTimeTracking.Text = "<RealTimeTracking>";
            // 
            // mnuRename
            // 
            this.mnuRename.ImageIndex = 5;
            this.mnuRename.Key = "mnuRename";
            this.mnuRename.Name = "mnuRename";
            this.mnuRename.Shortcut = System.Windows.Forms.Shortcut.F2;
            this.mnuRename.Text = "<Rename>";
            // 
            // mnuRefresh
            // 
            this.mnuRefresh.ImageIndex = 26;
            this.mnuRefresh.Key = "mnuRefresh";
            this.mnuRefresh.Name = "mnuRefresh";
            this.mnuRefresh.Text = "<Refresh>";
            // 
            // mnuReport
            // 
            this.mnuReport.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuViewAllReport3,
            this.mnuSaveReportAs1,
            this.mnuPrintReport1});
            this.mnuReport.Key = "mnuReport";
            this.mnuReport.Name = "mnuReport";
            this.mnuReport.Text = "<Report>";
            // 
            // mnuViewAllReport3
            // 
            this.mnuViewAllReport3.Key = "mnuViewAllReport";
            this.mnuViewAllReport3.Name = "mnuViewAllReport3";
            // 
            // mnuSaveReportAs1
            // 
            this.mnuSaveReportAs1.Key = "mnuSaveReportAs";
            this.mnuSaveReportAs1.Name = "mnuSaveReportAs1";
            // 
            // mnuPrintReport1
            // 
            this.mnuPrintReport1.Key = "mnuPrintReport";
            this.mnuPrintReport1.Name = "mnuPrintReport1";
            // 
            // mnuSaveReportAs
            // 
            this.mnuSaveReportAs.ImageIndex = 41;
            this.mnuSaveReportAs.Key = "mnuSaveReportAs";
            this.mnuSaveReportAs.Name = "mnuSaveReportAs";
            this.mnuSaveReportAs.Text = "<Generate Doc>";
            // 
            // mnuScenario
            // 
            this.mnuScenario.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuCompileScenario1,
            this.Separator13,
            this.mnuExecutionMonitor5,
            this.Separator20,
            this.mnuFileExchange2});
            this.mnuScenario.Key = "mnuScenario";
            this.mnuScenario.MergeOrder = 2;
            this.mnuScenario.MergeType = Janus.Windows.UI.CommandBars.CommandMergeType.NoMerge;
            this.mnuScenario.Name = "mnuScenario";
            this.mnuScenario.Text = "<Scenario>";
            // 
            // mnuCompileScenario1
            // 
            this.mnuCompileScenario1.Key = "mnuCompileScenario";
            this.mnuCompileScenario1.Name = "mnuCompileScenario1";
            // 
            // Separator13
            // 
            this.Separator13.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator13.Key = "Separator";
            this.Separator13.Name = "Separator13";
            // 
            // mnuExecutionMonitor5
            // 
            this.mnuExecutionMonitor5.Key = "mnuExecutionMonitor";
            this.mnuExecutionMonitor5.Name = "mnuExecutionMonitor5";
            // 
            // Separator20
            // 
            this.Separator20.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator20.Key = "Separator";
            this.Separator20.Name = "Separator20";
            // 
            // mnuFileExchange2
            // 
            this.mnuFileExchange2.Key = "mnuFileExchange";
            this.mnuFileExchange2.Name = "mnuFileExchange2";
            // 
            // mnuSelectAll
            // 
            this.mnuSelectAll.Key = "mnuSelectAll";
            this.mnuSelectAll.Name = "mnuSelectAll";
            this.mnuSelectAll.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
            this.mnuSelectAll.Text = "<SelectAll>";
            // 
            // mnuSetLinkFormulaVisible
            // 
            this.mnuSetLinkFormulaVisible.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuShow1,
            this.mnuHide1});
            this.mnuSetLinkFormulaVisible.ImageIndex = 10;
            this.mnuSetLinkFormulaVisible.Key = "mnuSetLinkFormulaVisible";
            this.mnuSetLinkFormulaVisible.Name = "mnuSetLinkFormulaVisible";
            this.mnuSetLinkFormulaVisible.Text = "<Set Link Formula Visible>";
            // 
            // mnuShow1
            // 
            this.mnuShow1.Key = "mnuShow";
            this.mnuShow1.Name = "mnuShow1";
            // 
            // mnuHide1
            // 
            this.mnuHide1.Key = "mnuHide";
            this.mnuHide1.Name = "mnuHide1";
            // 
            // mnuShow
            // 
            this.mnuShow.Key = "mnuShow";
            this.mnuShow.Name = "mnuShow";
            this.mnuShow.Tag = true;
            this.mnuShow.Text = "<Show>";
            // 
            // mnuShowDetails
            // 
            this.mnuShowDetails.Checked = Janus.Windows.UI.InheritableBoolean.True;
            this.mnuShowDetails.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this.mnuShowDetails.CommandType = Janus.Windows.UI.CommandBars.CommandType.CheckBox;
            this.mnuShowDetails.ImageIndex = 6;
            this.mnuShowDetails.Key = "mnuShowDetails";
            this.mnuShowDetails.Name = "mnuShowDetails";
            this.mnuShowDetails.Text = "<Show Details>";
            // 
            // mnuShowFormulas
            // 
            this.mnuShowFormulas.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this.mnuShowFormulas.CommandType = Janus.Windows.UI.CommandBars.CommandType.CheckBox;
            this.mnuShowFormulas.ImageIndex = 10;
            this.mnuShowFormulas.Key = "mnuShowFormulas";
            this.mnuShowFormulas.Name = "mnuShowFormulas";
            this.mnuShowFormulas.Text = "<Show Formulas>";
            // 
            // mnuShowNavigationTree
            // 
            this.mnuShowNavigationTree.Checked = Janus.Windows.UI.InheritableBoolean.True;
            this.mnuShowNavigationTree.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this.mnuShowNavigationTree.ImageIndex = 7;
            this.mnuShowNavigationTree.Key = "mnuShowNavigationTree";
            this.mnuShowNavigationTree.Name = "mnuShowNavigationTree";
            this.mnuShowNavigationTree.Text = "<Show Navigation Tree>";
            // 
            // mnuShowNoteNodes
            // 
            this.mnuShowNoteNodes.Checked = Janus.Windows.UI.InheritableBoolean.True;
            this.mnuShowNoteNodes.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this.mnuShowNoteNodes.CommandType = Janus.Windows.UI.CommandBars.CommandType.CheckBox;
            this.mnuShowNoteNodes.ImageIndex = 8;
            this.mnuShowNoteNodes.Key = "mnuShowNoteNodes";
            this.mnuShowNoteNodes.Name = "mnuShowNoteNodes";
            this.mnuShowNoteNodes.Text = "<Show Note Nodes>";
            // 
            // mnuShowProperties
            // 
            this.mnuShowProperties.ImageIndex = 28;
            this.mnuShowProperties.Key = "mnuShowProperties";
            this.mnuShowProperties.Name = "mnuShowProperties";
            this.mnuShowProperties.Text = "<View Properties>";
            // 
            // mnuShowLog
            // 
            this.mnuShowLog.ImageIndex = 16;
            this.mnuShowLog.Key = "mnuShowLog";
            this.mnuShowLog.Name = "mnuShowLog";
            this.mnuShowLog.Text = "<Show Report>";
            // 
            // mnuShowVariables
            // 
            this.mnuShowVariables.ImageIndex = 14;
            this.mnuShowVariables.Key = "mnuShowVariables";
            this.mnuShowVariables.Name = "mnuShowVariables";
            this.mnuShowVariables.Text = "<Show Variables>";
            // 
            // mnuStateChangers
            // 
            this.mnuStateChangers.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuStateDisable2,
            this.mnuStateWaiting2,
            this.mnuStateStandBy2,
            this.mnuStateComplete2,
            this.mnuStateError2});
            this.mnuStateChangers.ImageIndex = 30;
            this.mnuStateChangers.Key = "mnuStateChangers";
            this.mnuStateChangers.Name = "mnuStateChangers";
            this.mnuStateChangers.Text = "<State Changers>";
            // 
            // mnuStateDisable2
            // 
            this.mnuStateDisable2.Key = "mnuStateDisable";
            this.mnuStateDisable2.Name = "mnuStateDisable2";
            // 
            // mnuStateWaiting2
            // 
            this.mnuStateWaiting2.Key = "mnuStateWaiting";
            this.mnuStateWaiting2.Name = "mnuStateWaiting2";
            // 
            // mnuStateStandBy2
            // 
            this.mnuStateStandBy2.Key = "mnuStateStandBy";
            this.mnuStateStandBy2.Name = "mnuStateStandBy2";
            // 
            // mnuStateComplete2
            // 
            this.mnuStateComplete2.Key = "mnuStateComplete";
            this.mnuStateComplete2.Name = "mnuStateComplete2";
            // 
            // mnuStateError2
            // 
            this.mnuStateError2.Key = "mnuStateError";
            this.mnuStateError2.Name = "mnuStateError2";
            // 
            // mnuStateComplete
            // 
            this.mnuStateComplete.Key = "mnuStateComplete";
            this.mnuStateComplete.Name = "mnuStateComplete";
            this.mnuStateComplete.Text = "<Complete>";
            // 
            // mnuStateDisable
            // 
            this.mnuStateDisable.Key = "mnuStateDisable";
            this.mnuStateDisable.Name = "mnuStateDisable";
            this.mnuStateDisable.Text = "<Disable>";
            // 
            // mnuStateError
            // 
            this.mnuStateError.Key = "mnuStateError";
            this.mnuStateError.Name = "mnuStateError";
            this.mnuStateError.Text = "<Error>";
            // 
            // mnuStateStandBy
            // 
            this.mnuStateStandBy.Key = "mnuStateStandBy";
            this.mnuStateStandBy.Name = "mnuStateStandBy";
            this.mnuStateStandBy.Text = "<StandBy>";
            // 
            // mnuStateWaiting
            // 
            this.mnuStateWaiting.Key = "mnuStateWaiting";
            this.mnuStateWaiting.Name = "mnuStateWaiting";
            this.mnuStateWaiting.Text = "<Waiting>";
            // 
            // mnuStop
            // 
            this.mnuStop.ImageIndex = 24;
            this.mnuStop.Key = "mnuStop";
            this.mnuStop.Name = "mnuStop";
            this.mnuStop.Text = "<Stop>";
            // 
            // mnuToggleBreakpoint
            // 
            this.mnuToggleBreakpoint.ImageIndex = 50;
            this.mnuToggleBreakpoint.Key = "mnuToggleBreakpoint";
            this.mnuToggleBreakpoint.Name = "mnuToggleBreakpoint";
            this.mnuToggleBreakpoint.Shortcut = System.Windows.Forms.Shortcut.F9;
            this.mnuToggleBreakpoint.Text = "<ToggleBreakpoint>";
            // 
            // mnuViewAllReport
            // 
            this.mnuViewAllReport.ImageIndex = 41;
            this.mnuViewAllReport.Key = "mnuViewAllReport";
            this.mnuViewAllReport.Name = "mnuViewAllReport";
            this.mnuViewAllReport.Text = "<View All Report>";
            // 
            // mnuViewTreatmentLog
            // 
            this.mnuViewTreatmentLog.ImageIndex = 16;
            this.mnuViewTreatmentLog.Key = "mnuViewTreatmentLog";
            this.mnuViewTreatmentLog.Name = "mnuViewTreatmentLog";
            this.mnuViewTreatmentLog.Text = "<View Treatement Log>";
            // 
            // mnuWrapperHelp
            // 
            this.mnuWrapperHelp.ImageIndex = 51;
            this.mnuWrapperHelp.Key = "mnuWrapperHelp";
            this.mnuWrapperHelp.Name = "mnuWrapperHelp";
            this.mnuWrapperHelp.Shortcut = System.Windows.Forms.Shortcut.F1;
            this.mnuWrapperHelp.Text = "<Help>";
            // 
            // mnuZoomLevel
            // 
            this.mnuZoomLevel.CommandType = Janus.Windows.UI.CommandBars.CommandType.ComboBoxControl;
            this.mnuZoomLevel.ControlWidth = 70;
            this.mnuZoomLevel.ImageIndex = 42;
            this.mnuZoomLevel.IsEditableControl = Janus.Windows.UI.InheritableBoolean.True;
            this.mnuZoomLevel.Key = "mnuZoomLevel";
            this.mnuZoomLevel.Name = "mnuZoomLevel";
            this.mnuZoomLevel.Text = "<Zoom Level>";
            // 
            // cmAddFlow
            // 
            this.cmAddFlow.CommandManager = this.uiCommandMgr;
            this.cmAddFlow.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuImplement2,
            this.Separator8,
            this.mnuCut3,
            this.mnuCopy3,
            this.mnuPaste3,
            this.mnuDelete3,
            this.mnuClear2,
            this.mnuRename2,
            this.Separator6,
            this.mnuEnable1,
            this.mnuDisable1,
            this.Separator7,
            this.mnuSelectAll2,
            this.mnuSetLinkFormulaVisible1,
            this.mnuAutomaticLayout3,
            this.Separator9,
            this.mnuWrapperHelp1,
            this.mnuNodeProperties1});
            this.cmAddFlow.Key = "cmAddFlow";
            this.cmAddFlow.Popup += new System.EventHandler(this.cmAddFlow_Popup);
            // 
            // mnuImplement2
            // 
            this.mnuImplement2.DefaultItem = Janus.Windows.UI.InheritableBoolean.True;
            this.mnuImplement2.Key = "mnuImplement";
            this.mnuImplement2.Name = "mnuImplement2";
            // 
            // Separator8
            // 
            this.Separator8.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator8.Key = "Separator";
            this.Separator8.Name = "Separator8";
            // 
            // mnuCut3
            // 
            this.mnuCut3.Key = "mnuCut";
            this.mnuCut3.Name = "mnuCut3";
            // 
            // mnuCopy3
            // 
            this.mnuCopy3.Key = "mnuCopy";
            this.mnuCopy3.Name = "mnuCopy3";
            // 
            // mnuPaste3
            // 
            this.mnuPaste3.Key = "mnuPaste";
            this.mnuPaste3.Name = "mnuPaste3";
            // 
            // mnuDelete3
            // 
            this.mnuDelete3.Key = "mnuDelete";
            this.mnuDelete3.Name = "mnuDelete3";
            // 
            // mnuClear2
            // 
            this.mnuClear2.Key = "mnuClear";
            this.mnuClear2.Name = "mnuClear2";
            // 
            // mnuRename2
            // 
            this.mnuRename2.Key = "mnuRename";
            this.mnuRename2.Name = "mnuRename2";
            // 
            // Separator6
            // 
            this.Separator6.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator6.Key = "Separator";
            this.Separator6.Name = "Separator6";
            // 
            // mnuEnable1
            // 
            this.mnuEnable1.Key = "mnuEnable";
            this.mnuEnable1.Name = "mnuEnable1";
            // 
            // mnuDisable1
            // 
            this.mnuDisable1.Key = "mnuDisable";
            this.mnuDisable1.Name = "mnuDisable1";
            // 
            // Separator7
            // 
            this.Separator7.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator7.Key = "Separator";
            this.Separator7.Name = "Separator7";
            // 
            // mnuSelectAll2
            // 
            this.mnuSelectAll2.Key = "mnuSelectAll";
            this.mnuSelectAll2.Name = "mnuSelectAll2";
            // 
            // mnuSetLinkFormulaVisible1
            // 
            this.mnuSetLinkFormulaVisible1.Key = "mnuSetLinkFormulaVisible";
            this.mnuSetLinkFormulaVisible1.Name = "mnuSetLinkFormulaVisible1";
            // 
            // mnuAutomaticLayout3
            // 
            this.mnuAutomaticLayout3.Key = "mnuAutomaticLayout";
            this.mnuAutomaticLayout3.Name = "mnuAutomaticLayout3";
            // 
            // Separator9
            // 
            this.Separator9.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator9.Key = "Separator";
            this.Separator9.Name = "Separator9";
            // 
            // mnuWrapperHelp1
            // 
            this.mnuWrapperHelp1.Key = "mnuWrapperHelp";
            this.mnuWrapperHelp1.Name = "mnuWrapperHelp1";
            // 
            // mnuNodeProperties1
            // 
            this.mnuNodeProperties1.Key = "mnuNodeProperties";
            this.mnuNodeProperties1.Name = "mnuNodeProperties1";
            // 
            // cmExecution
            // 
            this.cmExecution.CommandManager = this.uiCommandMgr;
            this.cmExecution.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuViewTreatmentLog1,
            this.Separator16,
            this.mnuSetLinkFormulaVisible2,
            this.mnuStateChangers3,
            this.mnuToggleBreakpoint3});
            this.cmExecution.Key = "cmExecution";
            this.cmExecution.Popup += new System.EventHandler(this.cmExecution_Popup);
            // 
            // mnuViewTreatmentLog1
            // 
            this.mnuViewTreatmentLog1.Key = "mnuViewTreatmentLog";
            this.mnuViewTreatmentLog1.Name = "mnuViewTreatmentLog1";
            // 
            // Separator16
            // 
            this.Separator16.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator16.Key = "Separator";
            this.Separator16.Name = "Separator16";
            // 
            // mnuSetLinkFormulaVisible2
            // 
            this.mnuSetLinkFormulaVisible2.Key = "mnuSetLinkFormulaVisible";
            this.mnuSetLinkFormulaVisible2.Name = "mnuSetLinkFormulaVisible2";
            // 
            // mnuStateChangers3
            // 
            this.mnuStateChangers3.Key = "mnuStateChangers";
            this.mnuStateChangers3.Name = "mnuStateChangers3";
            // 
            // mnuToggleBreakpoint3
            // 
            this.mnuToggleBreakpoint3.Key = "mnuToggleBreakpoint";
            this.mnuToggleBreakpoint3.Name = "mnuToggleBreakpoint3";
            // 
            // LeftRebar1
            // 
            this.LeftRebar1.CommandManager = this.uiCommandMgr;
            this.LeftRebar1.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftRebar1.Location = new System.Drawing.Point(0, 0);
            this.LeftRebar1.Name = "LeftRebar1";
            this.LeftRebar1.Size = new System.Drawing.Size(0, 0);
            this.LeftRebar1.TabIndex = 0;
            // 
            // RightRebar1
            // 
            this.RightRebar1.CommandManager = this.uiCommandMgr;
            this.RightRebar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.RightRebar1.Location = new System.Drawing.Point(0, 0);
            this.RightRebar1.Name = "RightRebar1";
            this.RightRebar1.Size = new System.Drawing.Size(0, 0);
            this.RightRebar1.TabIndex = 0;
            // 
            // TopRebar1
            // 
            this.TopRebar1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this.jcbMenu,
            this.jcbStandard,
            this.jcbCommunication,
            this.jcbExecutionMenu,
            this.jcbCommands});
            this.TopRebar1.CommandManager = this.uiCommandMgr;
            this.TopRebar1.Controls.Add(this.jcbMenu);
            this.TopRebar1.Controls.Add(this.jcbStandard);
            this.TopRebar1.Controls.Add(this.jcbCommunication);
            this.TopRebar1.Controls.Add(this.jcbExecutionMenu);
            this.TopRebar1.Controls.Add(this.jcbCommands);
            this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopRebar1.Location = new System.Drawing.Point(0, 0);
            this.TopRebar1.Name = "TopRebar1";
            this.TopRebar1.Size = new System.Drawing.Size(843, 126);
            this.TopRebar1.TabIndex = 4;
            // 
            // mnuShowNavigationTree1
            // 
            this.mnuShowNavigationTree1.Key = "mnuShowNavigationTree";
            this.mnuShowNavigationTree1.Name = "mnuShowNavigationTree1";
            // 
            // mnuShowNoteNodes2
            // 
            this.mnuShowNoteNodes2.Key = "mnuShowNoteNodes";
            this.mnuShowNoteNodes2.Name = "mnuShowNoteNodes2";
            // 
            // mnuShowFormulas2
            // 
            this.mnuShowFormulas2.Key = "mnuShowFormulas";
            this.mnuShowFormulas2.Name = "mnuShowFormulas2";
            // 
            // mnuZoomLevel1
            // 
            this.mnuZoomLevel1.Key = "mnuZoomLevel";
            this.mnuZoomLevel1.Name = "mnuZoomLevel1";
            // 
            // Separator15
            // 
            this.Separator15.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator15.Key = "Separator";
            this.Separator15.Name = "Separator15";
            // 
            // mnuRealTimeTracking1
            // 
            this.mnuRealTimeTracking1.Key = "mnuRealTimeTracking";
            this.mnuRealTimeTracking1.Name = "mnuRealTimeTracking1";
            // 
            // mnuStop2
            // 
            this.mnuStop2.Key = "mnuStop";
            this.mnuStop2.Name = "mnuStop2";
            // 
            // uiStatusBarExecution
            // 
            this.uiStatusBarExecution.ImageList = this.ilToolbar;
            this.uiStatusBarExecution.Location = new System.Drawing.Point(0, 560);
            this.uiStatusBarExecution.Name = "uiStatusBarExecution";
            uiStatusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            uiStatusBarPanel1.BorderColor = System.Drawing.Color.Empty;
            uiStatusBarPanel1.DrawBorder = false;
            uiStatusBarPanel1.ImageIndex = 36;
            uiStatusBarPanel1.Key = "sbpTreatmentCount";
            uiStatusBarPanel1.MinWidth = 50;
            uiStatusBarPanel1.ProgressBarValue = 0;
            uiStatusBarPanel1.Width = 50;
            uiStatusBarPanel2.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            uiStatusBarPanel2.BorderColor = System.Drawing.Color.Empty;
            uiStatusBarPanel2.DrawBorder = false;
            uiStatusBarPanel2.ImageIndex = 35;
            uiStatusBarPanel2.Key = "sbpTreatmentStandby";
            uiStatusBarPanel2.MinWidth = 50;
            uiStatusBarPanel2.ProgressBarValue = 0;
            uiStatusBarPanel2.Width = 50;
            uiStatusBarPanel3.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            uiStatusBarPanel3.BorderColor = System.Drawing.Color.Empty;
            uiStatusBarPanel3.DrawBorder = false;
            uiStatusBarPanel3.ImageIndex = 32;
            uiStatusBarPanel3.Key = "sbpTreatmentComplete";
            uiStatusBarPanel3.MinWidth = 50;
            uiStatusBarPanel3.ProgressBarValue = 0;
            uiStatusBarPanel3.Width = 50;
            uiStatusBarPanel4.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            uiStatusBarPanel4.BorderColor = System.Drawing.Color.Empty;
            uiStatusBarPanel4.DrawBorder = false;
            uiStatusBarPanel4.ImageIndex = 34;
            uiStatusBarPanel4.Key = "sbpTreatmentError";
            uiStatusBarPanel4.MinWidth = 50;
            uiStatusBarPanel4.ProgressBarValue = 0;
            uiStatusBarPanel4.Width = 50;
            uiStatusBarPanel5.BorderColor = System.Drawing.Color.Empty;
            uiStatusBarPanel5.DrawBorder = false;
            uiStatusBarPanel5.Image = ((System.Drawing.Image)(resources.GetObject("uiStatusBarPanel5.Image")));
            uiStatusBarPanel5.Key = "sbpImage";
            uiStatusBarPanel5.MinWidth = 20;
            uiStatusBarPanel5.ProgressBarValue = 0;
            uiStatusBarPanel5.Width = 20;
            uiStatusBarPanel6.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            uiStatusBarPanel6.BorderColor = System.Drawing.Color.Empty;
            uiStatusBarPanel6.DrawBorder = false;
            uiStatusBarPanel6.Key = "sbpInfo";
            uiStatusBarPanel6.ProgressBarValue = 0;
            uiStatusBarPanel6.Width = 580;
            uiStatusBarPanel7.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            uiStatusBarPanel7.BorderColor = System.Drawing.Color.Empty;
            uiStatusBarPanel7.DrawBorder = false;
            uiStatusBarPanel7.Key = "sbpHeadband";
            uiStatusBarPanel7.PanelType = Janus.Windows.UI.StatusBar.StatusBarPanelType.Headband;
            uiStatusBarPanel7.ProgressBarValue = 0;
            uiStatusBarPanel7.Width = 10;
            this.uiStatusBarExecution.Panels.AddRange(new Janus.Windows.UI.StatusBar.UIStatusBarPanel[] {
            uiStatusBarPanel1,
            uiStatusBarPanel2,
            uiStatusBarPanel3,
            uiStatusBarPanel4,
            uiStatusBarPanel5,
            uiStatusBarPanel6,
            uiStatusBarPanel7});
            this.uiStatusBarExecution.PanelsBorderColor = System.Drawing.SystemColors.ControlDark;
            this.uiStatusBarExecution.Size = new System.Drawing.Size(843, 16);
            this.uiStatusBarExecution.TabIndex = 0;
            // 
            // mnuChooseTarget2
            // 
            this.mnuChooseTarget2.Key = "mnuChooseTarget";
            this.mnuChooseTarget2.Name = "mnuChooseTarget2";
            // 
            // mnuExecution1
            // 
            this.mnuExecution1.Key = "mnuExecution";
            this.mnuExecution1.Name = "mnuExecution1";
            // 
            // mnuExecutionCommands1
            // 
            this.mnuExecutionCommands1.Key = "mnuExecutionCommands";
            this.mnuExecutionCommands1.Name = "mnuExecutionCommands1";
            // 
            // mnuStateChangers1
            // 
            this.mnuStateChangers1.Key = "mnuStateChangers";
            this.mnuStateChangers1.Name = "mnuStateChangers1";
            // 
            // mnuVariableManager2
            // 
            this.mnuVariableManager2.Key = "mnuVariableManager";
            this.mnuVariableManager2.Name = "mnuVariableManager2";
            // 
            // mnuExecutionMonitor2
            // 
            this.mnuExecutionMonitor2.Key = "mnuExecutionMonitor";
            this.mnuExecutionMonitor2.Name = "mnuExecutionMonitor2";
            // 
            // mnuVariableManager3
            // 
            this.mnuVariableManager3.Key = "mnuVariableManager";
            this.mnuVariableManager3.Name = "mnuVariableManager3";
            // 
            // mnuExecutionMonitor3
            // 
            this.mnuExecutionMonitor3.Key = "mnuExecutionMonitor";
            this.mnuExecutionMonitor3.Name = "mnuExecutionMonitor3";
            // 
            // mnuStateDisable1
            // 
            this.mnuStateDisable1.Key = "mnuStateDisable";
            this.mnuStateDisable1.Name = "mnuStateDisable1";
            // 
            // mnuStateStandBy1
            // 
            this.mnuStateStandBy1.Key = "mnuStateStandBy";
            this.mnuStateStandBy1.Name = "mnuStateStandBy1";
            // 
            // mnuStateWaiting1
            // 
            this.mnuStateWaiting1.Key = "mnuStateWaiting";
            this.mnuStateWaiting1.Name = "mnuStateWaiting1";
            // 
            // mnuStateComplete1
            // 
            this.mnuStateComplete1.Key = "mnuStateComplete";
            this.mnuStateComplete1.Name = "mnuStateComplete1";
            // 
            // mnuStateError1
            // 
            this.mnuStateError1.Key = "mnuStateError";
            this.mnuStateError1.Name = "mnuStateError1";
            // 
            // ilGear
            // 
            this.ilGear.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilGear.ImageStream")));
            this.ilGear.TransparentColor = System.Drawing.Color.Transparent;
            this.ilGear.Images.SetKeyName(0, "Gear - 01.png");
            this.ilGear.Images.SetKeyName(1, "Gear - 02.png");
            this.ilGear.Images.SetKeyName(2, "Gear - 03.png");
            this.ilGear.Images.SetKeyName(3, "Gear - 04.png");
            this.ilGear.Images.SetKeyName(4, "Gear - 05.png");
            this.ilGear.Images.SetKeyName(5, "Gear - 06.png");
            // 
            // mnuShowProperties1
            // 
            this.mnuShowProperties1.Key = "mnuShowProperties";
            this.mnuShowProperties1.Name = "mnuShowProperties1";
            // 
            // mnuExecutionMonitor4
            // 
            this.mnuExecutionMonitor4.Key = "mnuExecutionMonitor";
            this.mnuExecutionMonitor4.Name = "mnuExecutionMonitor4";
            // 
            // Separator19
            // 
            this.Separator19.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator19.Key = "Separator";
            this.Separator19.Name = "Separator19";
            // 
            // mnuFileExchange1
            // 
            this.mnuFileExchange1.Key = "mnuFileExchange";
            this.mnuFileExchange1.Name = "mnuFileExchange1";
            // 
            // mnuShowNavigationTree2
            // 
            this.mnuShowNavigationTree2.Key = "mnuShowNavigationTree";
            this.mnuShowNavigationTree2.Name = "mnuShowNavigationTree2";
            // 
            // mnuShowNavigationTree3
            // 
            this.mnuShowNavigationTree3.Key = "mnuShowNavigationTree";
            this.mnuShowNavigationTree3.Name = "mnuShowNavigationTree3";
            // 
            // mnuViewAllReport1
            // 
            this.mnuViewAllReport1.Key = "mnuViewAllReport";
            this.mnuViewAllReport1.Name = "mnuViewAllReport1";
            // 
            // mnuViewAllReport2
            // 
            this.mnuViewAllReport2.Key = "mnuViewAllReport";
            this.mnuViewAllReport2.Name = "mnuViewAllReport2";
            // 
            // mnuToggleBreakpoint1
            // 
            this.mnuToggleBreakpoint1.Key = "mnuToggleBreakpoint";
            this.mnuToggleBreakpoint1.Name = "mnuToggleBreakpoint1";
            // 
            // mnuShowNavigationTree5
            // 
            this.mnuShowNavigationTree5.Key = "mnuShowNavigationTree";
            this.mnuShowNavigationTree5.Name = "mnuShowNavigationTree5";
            // 
            // mnuShowNoteNodes3
            // 
            this.mnuShowNoteNodes3.Key = "mnuShowNoteNodes";
            this.mnuShowNoteNodes3.Name = "mnuShowNoteNodes3";
            // 
            // mnuShowFormulas3
            // 
            this.mnuShowFormulas3.Key = "mnuShowFormulas";
            this.mnuShowFormulas3.Name = "mnuShowFormulas3";
            // 
            // mnuZoomLevel2
            // 
            this.mnuZoomLevel2.Key = "mnuZoomLevel";
            this.mnuZoomLevel2.Name = "mnuZoomLevel2";
            // 
            // toolTipView
            // 
            this.toolTipView.IsBalloon = true;
            // 
            // frmScenarioView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(843, 576);
            this.Controls.Add(this.uiPanelDetails);
            this.Controls.Add(this.uiPanelGroupExecutionSpy);
            this.Controls.Add(this.uiPanelNavigationTree);
            this.Controls.Add(this.uiStatusBarExecution);
            this.Controls.Add(this.TopRebar1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmScenarioView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmScenarioView";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmScenarioView_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmScenarioView_FormClosed);
            this.Load += new System.EventHandler(this.frmScenarioView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelMgr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelNavigationTree)).EndInit();
            this.uiPanelNavigationTree.ResumeLayout(false);
            this.uiPanelNavigationTreeContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiFilterBox)).EndInit();
            this.uiFilterBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelGroupExecutionSpy)).EndInit();
            this.uiPanelGroupExecutionSpy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelVariables)).EndInit();
            this.uiPanelVariables.ResumeLayout(false);
            this.uiPanelVariablesContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelNavigation)).EndInit();
            this.uiPanelNavigation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelGroupProperties)).EndInit();
            this.uiPanelGroupProperties.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelProperties)).EndInit();
            this.uiPanelProperties.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelLog)).EndInit();
            this.uiPanelLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelDetails)).EndInit();
            this.uiPanelDetails.ResumeLayout(false);
            this.uiPanelDetailsContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiTabDetails)).EndInit();
            this.uiTabDetails.ResumeLayout(false);
            this.tpPageMasterView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandMgr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmLoop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jcbMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jcbStandard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jcbCommands)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jcbCommunication)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jcbExecutionMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmAddFlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmExecution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
            this.TopRebar1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
