/*
 * Shows one scenario as a master flow diagram, with one extra tab per loop, inside docked panels
 * for details, variables, log, properties and navigation, and with command bars for editing and
 * execution. The constructor builds the designer components and creates the scenario command and
 * helper managers. It stores the view mode, makes the master view the current flow, then runs the
 * text, menu, flow, control, rights and preference setup in a fixed order. AddLoopPage hosts a new
 * loop flow in a tab and registers it in the master view's LoopAddFlows under the page key, and
 * ApplyPreferences later walks that collection. ApplyFilter hides the current flow's nodes that
 * are absent from the set found for a navigation tree node.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Janus.Windows.UI.Dock;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Tab;
using Janus.Windows.UI.StatusBar;
using Janus.Windows.EditControls;

using Mitanor.Controls.Picture;
using Mitanor.Controls.EditBox.Network;
using Mitanor.Controls.Toolbox;
using Mitanor.Controls.Buttons;
using Mitanor.Controls.AddFlow;
using Mitanor.Controls.PaseoUserControls;

using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.RegistryOps;
using Mitanor.MelnoRen.Ressources;
using Mitanor.MelnoRen.SettingsObjects;
using Mitanor.MelnoRen.ToolBox;

namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms
{
	/// <summary>
	/// Form used to display the content of a scenario and provide administration operations applying on these objects.
	/// </summary>
	public partial class frmScenarioView : Form
	{
		#region Constants

		private const string AUTOMATIC_LAYOUT_COMMAND_KEY_PREFIX	= "mnuAutomaticLayout";
		private const string LAYOUT_FILE_PREFIX						= "executionLayout";

		private const int SPACE_VALUE		= 40;           
		private const int REPAINT_INTERVAL	= 50;

		private const string SHOW_COMMAND_KEY_PREFIX	= "mnuShow";

		#endregion

		#region Fields

		private PictureBox productHeadband;
		private UIPanelManager uiPanelMgr;
		private UICommandManager uiCommandMgr;
		private UIRebar TopRebar1;
		private UICommandBar jcbMenu;
		private UICommandBar jcbStandard;
		private UICommand mnuCut2;
		private UICommand mnuCopy2;
		private UICommand mnuPaste2;
		private UICommand Separator4;
		private UICommand mnuDelete2;
		private UICommand mnuClear;
		private UICommand mnuCopy;
		private UICommand mnuCut;
		private UICommand mnuDelete;
		private UICommand mnuEdit;
		private UICommand mnuCut1;
		private UICommand mnuCopy1;
		private UICommand mnuPaste1;
		private UICommand mnuDelete1;
		private UICommand Separator1;
		private UICommand mnuImplement1;
		private UICommand mnuRename1;
		private UICommand Separator2;
		private UICommand mnuClear1;
		private UICommand mnuSelectAll1;
		private UICommand mnuImplement;
		private UICommand mnuPaste;
		private UICommand mnuRename;
		private UICommand mnuSelectAll;
		private UICommand mnuEdit1;
		private ImageList ilToolbar;
		private UIPanel uiPanelDetails;
		private UIPanelInnerContainer uiPanelDetailsContainer;
		private UITab uiTabDetails;
		private UICommand Separator5;
		private UICommand mnuShowDetails;
		private UICommand mnuDisplay;
		private UICommand mnuShowNoteNodes1;
		private UICommand mnuShowNoteNodes;
		private UICommand mnuDisplay1;
		private UICommand Separator3;
		private UICommand mnuCloseLoopPage;
		private UIContextMenu cmLoop;
		private UICommand mnuCloseLoopPage1;
		private UICommand mnuCloseAllLoopPagesButThis;
		private UICommand mnuCloseAllLoopPages;
		private UICommand mnuCloseAllLoopPages1;
		private UICommand mnuCloseAllLoopPagesButThis1;
		private UICommand mnuShowFormulas1;
		private UICommand mnuShowFormulas;
		private UIContextMenu cmAddFlow;
		private UICommand mnuCut3;
		private UICommand mnuCopy3;
		private UICommand mnuPaste3;
		private UICommand mnuDelete3;
		private UICommand Separator6;
		private UICommand mnuImplement2;
		private UICommand mnuRename2;
		private UICommand mnuClear2;
		private UICommand mnuSelectAll2;
		private UICommand mnuEditCondition;
		private UICommand Separator8;
		private UICommand mnuHide;
		private UICommand mnuSetLinkFormulaVisible;
        private UICommand mnuShow1;
        private UICommand mnuHide1;
        private UICommand mnuShow;
        private UICommand mnuSetLinkFormulaVisible1;
		private UIPanel uiPanelVariables;
		private UIPanelInnerContainer uiPanelVariablesContainer;
		private UIPanelGroup uiPanelGroupExecutionSpy;
		private UIPanel uiPanelLog;
		private UIPanelInnerContainer uiPanelLogContainer;
		private UIStatusBar uiStatusBarExecution;
		private UICommandBar jcbCommands;
		private UICommand mnuPause;
		private UICommand mnuPlay;
		private UICommand mnuRefresh;
		private UICommand mnuStop;
		private UICommand mnuPlay1;
		private UICommand mnuStop1;
		private UICommand Separator10;
		private UICommand mnuRefresh1;
		private UICommand mnuChooseTarget;
		private UICommand mnuIPAddress;
		private UICommand mnuLabelIP;
		private UICommand mnuLabelPort;
		private UICommand mnuPortValue;
		private UICommandBar jcbCommunication;
		private UICommand mnuLabelIP1;
		private UICommand mnuIPAddress1;
		private UICommand mnuChooseTarget1;
		private UICommand Separator11;
		private UICommand mnuLabelPort1;
		private UICommand mnuPortValue1;
		private UICommand mnuChooseTarget2;
		private UICommand mnuExecution;
		private UICommand mnuStateChangers;
		private UICommand mnuClose;
		private UICommand mnuStop2;
		private UICommand mnuExecution1;
		private UICommand mnuExecutionCommands1;
		private UICommand mnuStateChangers1;
		private UICommand mnuVariableManager2;
		private UICommand mnuExecutionMonitor2;
		private UICommand mnuExecutionMonitor3;
		private UICommand mnuVariableManager3;
		private UICommand mnuScenario1;
		private UICommand mnuScenario;
		private UICommand Separator12;
		private UICommand mnuClose1;
		private UICommandBar jcbExecutionMenu;
		private UICommand mnuExecution3;
		private UICommand Separator13;
		private UICommand mnuPanels;
		private UICommand mnuShowLog;
		private UICommand mnuShowVariables;
		private UICommand mnuShowLog1;
		private UICommand mnuShowVariables1;
		private UICommand mnuExecutionDisplay1;
		private UICommand mnuExecutionDisplay;
		private UICommand mnuShowLog2;
		private UICommand mnuShowVariables2;
		private UICommand Separator14;
		private UICommand mnuRealTimeTracking;
		private UICommand Separator15;
		private UICommand mnuRealTimeTracking1;
		private UICommand mnuStateComplete;
		private UICommand mnuStateDisable;
		private UICommand mnuStateError;
		private UICommand mnuStateStandBy;
		private UICommand mnuStateWaiting;
		private UICommand mnuStateDisable1;
		private UICommand mnuStateStandBy1;
		private UICommand mnuStateWaiting1;
		private UICommand mnuStateComplete1;
		private UICommand mnuStateError1;
		private UICommand mnuStateChangers2;
		private UICommand mnuStateDisable2;
		private UICommand mnuStateWaiting2;
		private UICommand mnuStateStandBy2;
		private UICommand mnuStateComplete2;
		private UICommand mnuStateError2;
		private UIContextMenu cmExecution;
		private UICommand mnuStateChangers3;
		private UICommand mnuViewTreatmentLog;
		private UICommand mnuViewTreatmentLog1;
		private UICommand Separator16;
		private UICommand mnuSetLinkFormulaVisible2;
		private UIPanel uiPanelProperties;
		private UIPanelInnerContainer uiPanelPropertiesContainer;
		private UIPanelGroup uiPanelGroupProperties;
		private UICommand mnuNodeProperties;
		private UICommand Separator9;
		private UICommand mnuNodeProperties1;
		private UICommand mnuPrintReport;
		private UICommand mnuReport;
		private UICommand mnuSaveReportAs;
		private UICommand mnuReport1;
		private UICommand mnuSaveReportAs1;
		private UICommand mnuPrintReport1;
		private UICommand mnuDisable;
		private UICommand mnuDisable1;
		private UICommand Separator7;
		private UICommand mnuEnable;
		private UICommand mnuEnable1;
		private SysarelAnimatedPicture papGear;
		private ImageList ilGear;
		private UICommand mnuRealTimeTracking2;
		private UICommand mnuPlayStepByStep1;
		private UICommand mnuPlay3;
		private UICommand mnuPlayStepByStep2;
		private UICommand mnuStop3;
		private UICommand Separator18;
		private UICommand mnuPlayStepByStep;
		private UICommand mnuShowProperties;
		private UICommand mnuShowProperties1;
		private UICommand mnuShowProperties2;
		private UICommand mnuCompileScenario2;
		private UICommand mnuCompileScenario;
		private UICommand mnuCompileScenario1;
		private UICommand mnuExecutionMonitor;
		private UICommand mnuExecutionMonitor1;
		private UICommand mnuExecutionMonitor4;
		private UICommand mnuExecutionMonitor5;
		private UIRebar BottomRebar1;
		private UIRebar LeftRebar1;
		private UIRebar RightRebar1;
		private UICommand mnuAutomaticLayout;
		private UICommand mnuAutomaticLayout1;
		private UICommand mnuAutomaticLayout2;
		private UICommand mnuAutomaticLayout3;
		private UIComboBox cbZoomLevels;
		private ExecutionMode executionMode;
		private UICommand mnuZoomLevel;
		private UIPanel uiPanelNavigation;
		private UIPanelInnerContainer uiPanelNavigationContainer;
		private UIPanel uiPanelNavigationTree;
		private UIPanelInnerContainer uiPanelNavigationTreeContainer;
		private PaseoIPAdress piaScenarioTarget;
		private SysarelEllipsisButton btnChooseTarget;
		private UICommand mnuFileExchange;
		private Label lblIP;
		private Label lblPort;
		private Janus.Windows.GridEX.EditControls.NumericEditBox txtPort;
		private UICommand mnuFileExchangePut1;
		private UICommand mnuFileExchangeGet1;
		private UICommand mnuFileExchangeGet;
		private UICommand mnuFileExchangePut;
		private UICommand Separator19;
		private UICommand mnuFileExchange1;
		private UICommand Separator20;
		private UICommand mnuFileExchange2;
		private Mitanor.Controls.TreeView.NavigationTree tvNavigationTree;
		private UITabPage tpPageMasterView;
		private UICommand mnuShowNavigationTree;
		private UICommand mnuShowNavigationTree2;
		private UICommand mnuShowNavigationTree3;
		private UICommand mnuShowNavigationTree4;
		private UICommand mnuViewAllReport;
		private UICommand mnuViewAllReport1;
		private UICommand mnuViewAllReport2;
		private UICommand mnuViewAllReport3;
		private PaseoVariableManager lvVariablesSpy;
		private WebBrowser webLogViewer;
		private WebBrowser webProperties;
		private UICommand mnuShowNavigationTree1;
		private UICommand mnuShowNoteNodes2;
		private UICommand mnuShowFormulas2;
		private UICommand mnuZoomLevel1;
		private MasterAddFlow masterView;
		private SysarelSmallFlow smallFlow;
		private UICommand mnuToggleBreakpoint;
		private UICommand mnuToggleBreakpoint1;
		private UIGroupBox uiFilterBox;
		private UICheckBox chkRecursiveFilter;
		private UICheckBox chkEnableNavigationFilter;
		private UICommand mnuShowNavigationTree5;
		private UICommand mnuShowNoteNodes3;
		private UICommand mnuShowFormulas3;
		private UICommand mnuZoomLevel2;
		private UICommand mnuToggleBreakpoint2;
		private UICommand mnuToggleBreakpoint3;
		private UICommand mnuDeleteAllBreakpoints;
		private UICommand mnuDeleteAllBreakpoints1;
		private UICommand mnuWrapperHelp;
		private UICommand mnuWrapperHelp1;

		private IContainer components;
		private ToolTip toolTipView;

		#endregion

		#region Delegates

		/// <summary>
		/// Public events that other objects can subscribe to; none of them is raised by the members
		/// shown here.
		/// </summary>
		public event ExecutionMonitorEventHandler		ExecutionMonitorDisposed;
		public event ExecutionMonitorEventHandler		ExecutionMonitorOpened;
        public event ScenarioLoadingEventHandler 		ScenarioLoadingInformations;
        public event ScenarioValidationEventHandler		ScenarioValidationResults;
        public event UniqueNodeDescriptionEventHandler	DisplayUniqueNodeDescription;

		#endregion

		#region Private fields

		private bool			isExecutionBackup;
		/// <summary>
		/// Read and written through IsModified, whose setter also rebuilds the window caption, so
		/// assign the property rather than this field when the caption must follow.
		/// </summary>
		private bool			isModified;
		private bool			setDefaultProperties;
		private bool			isValid;
		private bool			needValidationAfterDeletion;
		/// <summary>
		/// Host designer form passed to the constructor.
		/// </summary>
		private frmDesigner		masterDesigner;
		
		private DuplicateFileNamesManager		namesIndexor;
		private PaseoAddFlow					currentAddFlow;
		private PaseoCommand					scenarioCmd;
		private PaseoRessourcesManager			resMgr;
		private PaseoStatus						executionStatus;
		private RegistryManager					registryMgr;
		private ScenarioViewMode				scenarioView;
		
		private string	scenarioName;
		private string	scenarioSavePath;
		private string	jobID;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets whether the scenario is an execution backup.
		/// </summary>
		public bool IsExecutionBackup
		{
			get { return this.isExecutionBackup; }
			set { this.isExecutionBackup = value; }
		}

		/// <summary>
		/// Gets or sets whether the scenario has been modified; the form caption is updated accordingly.
		/// </summary>
		public bool IsModified
		{
			get { return this.isModified; }
			set
			{
				this.isModified = value;

				if (value)
				{
					// Modified caption is the base text from SetFormText, a space, then the
					// preference's modified symbol. The early return keeps the plain caption below
					// from overwriting it; assigning false restores the plain text.
					this.Text = string.Format("{0} {1}", SetFormText(), Preferences.GetDefaultModifiedSymbolChar());
					return;
				}

				this.Text = SetFormText();
			}
		}

		/// <summary>
		/// Gets whether the scenario is valid.
		/// </summary>
		public bool IsValid
		{
			get { return this.isValid; }
		}

		/// <summary>
		/// Gets the master view of the scenario.
		/// </summary>
		public MasterAddFlow MasterView
		{
			get { return this.masterView; }
		}

		/// <summary>
		/// Gets or sets the currently displayed flow; the zoom level selector follows its zoom level.
		/// </summary>
		public PaseoAddFlow CurrentAddFlow
		{
			get { return this.currentAddFlow; }
			set
			{
				this.currentAddFlow = value;

				// The guard covers the case where the zoom selector does not exist yet. When it
				// does exist, the assigned flow must not be null, because its ZoomLevel is read to
				// select the matching entry.
				if (this.cbZoomLevels != null)
				{
					this.cbZoomLevels.SelectedValue = this.currentAddFlow.ZoomLevel;
				}
			}
		}

		/// <summary>
		/// Gets or sets the command holding the scenario.
		/// </summary>
		public PaseoCommand ScenarioCommand
		{
			get { return this.scenarioCmd; }
			set { this.scenarioCmd = value; }
		}

		/// <summary>
		/// Gets or sets the name of the scenario.
		/// </summary>
		public string ScenarioName
		{
			get { return this.scenarioName; }
			set
			{
				this.scenarioName = value;

				// The command's scenario is renamed only when a command is set. The constructor
				// always creates one, so it is skipped only after ScenarioCommand is set to null.
				if (this.scenarioCmd != null)
				{
					this.scenarioCmd.Scenario.Name = value;
				}

				// Caption, navigation tree and master tab header are all refreshed from the new
				// name. Setting IsModified afterwards rebuilds the caption again with the modified
				// symbol, even when the name assigned is unchanged.
				this.Text = SetFormText();
				this.tvNavigationTree.ScenarioName = value;
				this.tpPageMasterView.Text = value;
				this.IsModified = true;
			}
		}

		/// <summary>
		/// Gets or sets the path where the scenario is saved.
		/// </summary>
		public string ScenarioSavePath
		{
			get { return this.scenarioSavePath; }
			set { this.scenarioSavePath = value; }
		}

		/// <summary>
		/// Gets or sets the view mode of the scenario.
		/// </summary>
		public ScenarioViewMode ScenarioView
		{
			get { return this.scenarioView; }
			set { this.scenarioView = value; }
		}

		#endregion

		#region Construction and initialization

		/// <summary>
		/// Initializes a new instance of the form.
		/// </summary>
		/// <param name="parentForm">Instance of the host form that display the resulting object of the execution.</param>
		/// <param name="setDefaultProperties">Set to true to set the default properties of nodes..</param>
		public frmScenarioView(frmDesigner parentForm, bool setDefaultProperties, ScenarioViewMode viewMode)
		{
			InitializeComponent();
			this.masterDesigner		= parentForm;
			// A fresh empty command is created here, so scenarioCmd is non-null from construction
			// until ScenarioCommand replaces it.
			this.scenarioCmd		= new PaseoCommand();
			// The duplicate-name manager is built with the pattern "{1} {0}".
			this.namesIndexor		= new DuplicateFileNamesManager("{1} {0}");
			this.resMgr				= new PaseoRessourcesManager();
			this.registryMgr		= new RegistryManager();
			// The details command starts unchecked and Refresh starts disabled, whatever the
			// designer code set.
			this.mnuShowDetails.Checked	= Janus.Windows.UI.InheritableBoolean.False;
			this.mnuRefresh.Enabled		= Janus.Windows.UI.InheritableBoolean.False;
	
			this.setDefaultProperties	= setDefaultProperties;
			// The view mode is stored before any of the initialization calls below run.
			this.ScenarioView			= viewMode;

			// Assigned through the property rather than the field, so the zoom selector is
			// synchronised with the master view's zoom level from the start.
			this.CurrentAddFlow			= this.masterView;
			
			InitializeText();
			InitializeMenus();
			InitializePaseoAddFlow(this.masterView);
			ManageControls();
			// Rights are applied after ManageControls, so the Enabled state of the execution
			// monitor command set by ApplyRights is the one left in place at the end of
			// construction.
			ApplyRights();
			// Preferences come last, so the font and the master flow preferences set by
			// ApplyPreferences replace any set by the earlier calls.
			ApplyPreferences();
		}
		
		/// <summary>
		/// Add the common menues to the appropriate command bars.
		/// </summary>
		public void AddCommonMenus()
		{
			// The four display commands shared by both view modes: navigation tree, note nodes,
			// formulas and zoom level.
			UICommand[]		commonMenus = new UICommand[] {this.mnuShowNavigationTree, this.mnuShowNoteNodes, this.mnuShowFormulas, this.mnuZoomLevel};
			UICommandBar	currentBar = null;
			
			// Any view mode other than ExecutionMonitor falls back to the standard bar.
			switch (this.scenarioView)
			{
				case ScenarioViewMode.ExecutionMonitor:
					currentBar = this.jcbCommands;
					break;

				case ScenarioViewMode.Design:
				default:
					currentBar = this.jcbStandard;
					break;
			}
			
			// A separator is added first so the shared commands are set apart from the bar's
			// existing ones.
			currentBar.Commands.Add(new UICommand(string.Empty, string.Empty, CommandType.Separator));
			
			foreach (UICommand mnu in commonMenus)
			{
				// Each command is copied with the UICommand copy constructor, so the original
				// stays on its own bar. Calling this method again appends another separator and
				// another set of copies.
				UICommand	clonedItem = new UICommand(mnu);

				currentBar.Commands.Add(clonedItem);
			}
		}
		
		/// <summary>
		/// Add a new tab page in the scenario overview that represents a loop component.
		/// </summary>
		/// <param name="text">Content of the header text.</param>
		/// <param name="key">Associated key of the tab page.</param>
		/// <returns>The new tab page created.</returns>
		public UITabPage AddLoopPage(string text, string key)
		{
			// The header text is produced by GetLoopTabPageName from the given text, and the
			// tooltip repeats that header.
			UITabPage	pageLoop = new UITabPage(GetLoopTabPageName(text));
			
			pageLoop.Key				= key;
			// ImageList.Images.IndexOfKey returns -1 when the list has no image keyed "Loop".
			pageLoop.ImageIndex 		= this.uiTabDetails.ImageList.Images.IndexOfKey("Loop");
			pageLoop.ToolTipText		= pageLoop.Text;

			PaseoAddFlow	loopFlow = new PaseoAddFlow();

			// The key becomes both the flow's Name and its ID, so the page, the flow and its
			// LoopAddFlows entry all share one key.
			loopFlow.Name			 	= key;
			loopFlow.ID					= key;
			loopFlow.Preferences		= Program.DesignerPreferences;
			// The loop flow takes the master view's current default link and the global designer
			// preferences, the same ones ApplyPreferences assigns to the master view.
			loopFlow.CurrentDefLink	= masterView.CurrentDefLink;
			
			// The flow is initialized with the same routine the constructor uses for the master
			// view, before it is placed in the tab.
			InitializePaseoAddFlow(loopFlow);

			this.uiTabDetails.TabPages.Add(pageLoop);
			pageLoop.Controls.Add(loopFlow);
			
			// Docking is set after the flow is added to the page, so it fills the new tab.
			loopFlow.Dock				= DockStyle.Fill;
			// Registering under the page key is how ApplyPreferences later reaches this flow to
			// push preference changes.
			this.masterView.LoopAddFlows.Add(key, loopFlow);

			return pageLoop;
		}
		
		/// <summary>
		/// Applies the specified filter.
		/// </summary>
		/// <param name="selectedNode">Selected node.</param>
		private void ApplyFilter(TreeNode selectedNode)
		{
			// Nothing changes while the navigation filter checkbox is cleared; node visibility is
			// left as it was.
			if (this.chkEnableNavigationFilter.Checked)
			{			
				// The recursive checkbox decides how FindNodesToShow searches from the selected
				// tree node.
				NavigationNodeCollection	nodesToShow = FindNodesToShow(selectedNode, this.chkRecursiveFilter.Checked);
				
				if (nodesToShow.Count > 0)
				{
					// The tab brought forward is chosen from the first node found only, through
					// GetPaseoAddFlowID.
					MakeTabPageVisible(GetPaseoAddFlowID(nodesToShow[0]));
					
					foreach (UniqueNode currentNode in this.currentAddFlow.Nodes)
					{
						// Note nodes are skipped here; their visibility is handled through
						// HideNoteNodes below.
						if (!(currentNode is NoteNode))
						{
							// Nodes are matched by their unique identifier string. A missing entry
							// gives null and hides the node, while a match sets Hidden to false,
							// so nodes hidden by an earlier filter reappear. Example: with A and B
							// in the set, node C is hidden and A and B are shown.
							NavigationNode	navigationNode = nodesToShow[currentNode.UniqueIdentifierString] ;
							
							currentNode.Hidden = navigationNode == null;
						}
					}
					
					// Note nodes are hidden only when the show-notes command is unchecked; when it
					// is checked, HideNoteNodes is not touched here.
					if (this.mnuShowNoteNodes.Checked == Janus.Windows.UI.InheritableBoolean.False)
					{
						this.currentAddFlow.HideNoteNodes = true;
					}
				}
				else
				{
					// An empty result set hides every node of the current flow instead of
					// revealing any.
					this.currentAddFlow.HideAllNodes();
				}
			}
		}
		
		/// <summary>
		/// Recuperates the local preferences for the current instance of the PaseoAddFlow control.
		/// </summary>
		public void ApplyPreferences()
		{
			// The form and the variables spy both take their font from the designer preferences,
			// so a change there only shows up after this method runs again.
			this.Font									= Program.DesignerPreferences.GetFont();
			this.masterView.Preferences	= Program.DesignerPreferences;
			
			// Every loop flow registered by AddLoopPage receives the same preferences object as
			// the master view. Items are cast because the collection values are not typed as
			// PaseoAddFlow.
			foreach (var item in this.masterView.LoopAddFlows.Values)
			{
				((PaseoAddFlow) item).Preferences = Program.DesignerPreferences;
			}

			// The variables spy is null-checked before its font is set.
			if (this.lvVariablesSpy != null)
			{
				this.lvVariablesSpy.Font	= Program.DesignerPreferences.GetFont();
			}
		}

		/// <summary>
		/// Applies the actual rights to the form.
		/// </summary>
		private void ApplyRights()
		{
			// The execution monitor command is enabled only when the connected profile's rights
			// allow execution. The boolean result is converted to the Janus InheritableBoolean
			// that UICommand.Enabled expects.
			mnuExecutionMonitor.Enabled	= ControlTools.ConvertToInheritableBoolean(Rights.CanExecute(Program.ConnectedProfile.ProfileRights));		
		}
		#endregion		
	}
}
