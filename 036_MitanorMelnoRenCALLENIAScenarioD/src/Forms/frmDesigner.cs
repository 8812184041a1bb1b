/*
 * The main window of the scenario designer, built on Janus docking panels, command bars and button
 * bars. The constructor runs a fixed series of setup steps inside one try block. If any step
 * throws, the rest are skipped, the error is shown and user rights are still applied. Most fields
 * are the menu commands, panels, image lists and list views of the layout; a few hold working
 * state such as the active sheet, drag tracking and the last window size. Four read-only
 * properties and one property with a fallback give access to the execution manager, home path,
 * scenario list and last directory.
 */
#region USING DIRECTIVES

using System;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Windows.Forms;

using Lassalle.Flow;

using Mitanor.MelnoRen.SettingsObjects;
using Mitanor.MelnoRen.PaseoCommunication;
using Mitanor.MelnoRen.RegistryOps;

using Janus.Windows.UI.Dock;
using Janus.Windows.ButtonBar;
using Janus.Windows.GridEX.EditControls;

#endregion

namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms
{
	/// <summary>
	/// Main form of the Paseo Scenario Designer.
	/// </summary>
    public partial class frmDesigner : System.Windows.Forms.Form
    {
        #region CONSTANTS

        /// <summary>
        /// Being a const, the value 280 is copied into every place that uses it when the code is
        /// compiled, so changing it means rebuilding the code that uses it rather than editing any
        /// runtime setting.
        /// </summary>
        const int DEFAULT_CATEGORIES_PANEL_WIDTH = 280;

        /// <summary>
        /// Prefix shared by command keys for the recent-files entries; keeping it in one constant
        /// means code that builds keys and code that matches them use the same text.
        /// </summary>
        const string RECENT_FILES_COMMAND_KEY_PREFIX = "mnuMRUFile";
        /// <summary>
        /// Text prefix for the saved panel layout; the rest of the name is added where the layout
        /// is written or read.
        /// </summary>
        const string LAYOUT_FILE_PREFIX = "designerLayout";

        /// <summary>
        /// Prefix for the keys of the commands that show or hide a panel, such as the mnuShow
        /// commands declared below, so the matching text is spelled the same everywhere.
        /// </summary>
        const string SHOW_COMMAND_KEY_PREFIX = "mnuShow";

        #endregion // CONSTANTS

        #region INSTANCE DATA

        private Janus.Windows.ButtonBar.ButtonBar wrappersButtonBar;
        /// <summary>
        /// The scenario sheet that is currently active; it is null until a sheet has been
        /// activated.
        /// </summary>
        private frmScenarioView activeScenarioSheet;
        private ColumnHeader chName;
        private ColumnHeader chDate;
        /// <summary>
        /// The button bar item picked up at the start of a drag; read together with
        /// hasStartedDragOperation, which records whether the drag has actually begun.
        /// </summary>
        private Janus.Windows.ButtonBar.ButtonBarItem dragItem;
        private Janus.Windows.ButtonBar.ButtonBarGroup defaultLinksGroup;
        private Janus.Windows.ButtonBar.ButtonBarGroup customLinksGroup;
        /// <summary>
        /// Returned as is by the ExecutionManager property; the constructor does not assign it
        /// directly, so it stays null until some later step sets it.
        /// </summary>
        private ExecutionManager executionMgr;
        private System.Windows.Forms.ImageList ilCategoriesLarge;
        private System.Windows.Forms.ImageList ilCategoriesSmall;
        private System.Windows.Forms.ImageList ilWrappersSmallImages;
        /// <summary>
        /// Network listener object; the constructor runs InitializeListener early, before the text,
        /// images and buttons are set up.
        /// </summary>
        private IPListener listener;
        private ImagesCollection addFlowImagesCollection;
        private RegistryManager registryMgr;
        private Mitanor.MelnoRen.Ressources.PaseoRessourcesManager resMgr;
        private Mitanor.Controls.PaseoUserControls.PaseoVariableManager paseoVarMgr;
        private PictureBox productHeadband;
		/// <summary>
		/// Exposed read-only through ScenarioList; other classes get the same reference and cannot
		/// replace it.
		/// </summary>
		private ScenarioInfoFile scenarioList;
        /// <summary>
        /// Returned by PaseoHome; it has no setter, so only code in this class can assign it.
        /// </summary>
        private string paseoHomePath;
		/// <summary>
		/// Null means no directory has been chosen yet, and LastAccessedDirectory then falls back
		/// to the Personal folder instead of returning null.
		/// </summary>
		private string lastAccessedDirectory;

        /// <summary>
        /// The category panel the user last clicked, kept so later handlers can act on that panel.
        /// </summary>
        private UIPanel  panelCategoryClicked;
		/// <summary>
		/// Window state and size recorded at some earlier point, so they can be compared with or
		/// restored to the current ones.
		/// </summary>
		private FormWindowState lastWindowState;
		private Size lastSize;
        /// <summary>
        /// False until a drag has really started, so a plain click on an item is not treated as a
        /// drag.
        /// </summary>
        private bool hasStartedDragOperation;

		private UIPanelManager uiPanelMgr;
		private UIPanel uiPanelInfos;
		private UIPanelInnerContainer uiPanelInfosContainer;
		private UIPanel uiPanelSequences;
		private UIPanelInnerContainer uiPanelSequencesContainer;
		private UIPanel uiPanelNavigation;
		private UIPanelInnerContainer uiPanelNavigationContainer;
		private UIPanel uiPanelSpecialNodes;
		private UIPanelInnerContainer uiPanelSpecialNodesContainer;
		private UIPanel uiPanelProperties;
		private UIPanelInnerContainer uiPanelPropertiesContainer;
		private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
		private Janus.Windows.UI.CommandBars.UICommand mnuFile;
		private Janus.Windows.UI.CommandBars.UICommand mnuFile1;
		private Janus.Windows.UI.CommandBars.UICommand mnuEdit;
		private Janus.Windows.UI.CommandBars.UICommand mnuWindows;
		private Janus.Windows.UI.CommandBars.UICommand mnuWindows1;
		private Janus.Windows.UI.CommandBars.UICommand mnuHelp;
		private Janus.Windows.UI.CommandBars.UICommand mnuHelp1;
		private Mitanor.Controls.Picture.SysarelSmallFlow paseoSmallFlow1;
		private Janus.Windows.ButtonBar.ButtonBar btbSequences;
		private Janus.Windows.ButtonBar.ButtonBar btbSpecialNodes;
		private Janus.Windows.UI.CommandBars.UICommand mnuNew;
		private Janus.Windows.UI.CommandBars.UICommand mnuExit;
		private Janus.Windows.UI.CommandBars.UICommand mnuNew1;
		private Janus.Windows.UI.CommandBars.UICommand Separator1;
		private Janus.Windows.UI.CommandBars.UICommand mnuExit1;
		/// <summary>
		/// Internal rather than private so other classes in the same assembly can reach the command
		/// manager, for example to enable or disable commands.
		/// </summary>
		internal Janus.Windows.UI.CommandBars.UICommandManager uiCommandMgr;
		private Janus.Windows.UI.CommandBars.UICommandBar jcbMenu;
		private Janus.Windows.UI.CommandBars.UICommandBar jcbStandard;
		private Janus.Windows.UI.Dock.UIPanelGroup uiPanelGroupCategories;
		private Janus.Windows.UI.CommandBars.UICommand mnuOpen;
		private Janus.Windows.UI.CommandBars.UICommand mnuOpen1;
		private Janus.Windows.UI.CommandBars.UICommand mnuNew2;
		private Janus.Windows.UI.CommandBars.UICommand mnuOpen2;
		private Janus.Windows.UI.CommandBars.UICommand mnuSave;
		private Janus.Windows.UI.CommandBars.UICommand Separator2;
		private Janus.Windows.UI.CommandBars.UICommand mnuSaveAs;
		private Janus.Windows.UI.CommandBars.UICommand mnuPrint;
		private Janus.Windows.UI.CommandBars.UICommand mnuSave2;
		private Janus.Windows.UI.CommandBars.UICommand mnuClose;
		private Janus.Windows.UI.CommandBars.UICommand mnuClose1;
		private Janus.Windows.UI.CommandBars.UICommand Separator4;
		private Janus.Windows.UI.CommandBars.UICommand mnusaveAs1;
		private Janus.Windows.UI.CommandBars.UICommand mnuPrint2;
		private Janus.Windows.UI.CommandBars.UICommand Separator6;
		private Janus.Windows.UI.CommandBars.UICommand mnuUndo;
		private Janus.Windows.UI.CommandBars.UICommand mnuRedo;
		private Janus.Windows.UI.CommandBars.UICommand mnuUndo1;
		private Janus.Windows.UI.CommandBars.UICommand mnuRedo1;
		private Janus.Windows.UI.CommandBars.UICommand Separator7;
		private Janus.Windows.UI.CommandBars.UICommand mnuSelectAll;
		private Janus.Windows.UI.CommandBars.UICommand mnuSelectAll1;
		private Janus.Windows.UI.CommandBars.UICommand mnuHelpDocument;
		private Janus.Windows.UI.CommandBars.UICommand mnuAbout;
		private Janus.Windows.UI.CommandBars.UICommand mnuHelpDocument1;
		private Janus.Windows.UI.CommandBars.UICommand Separator8;
		private Janus.Windows.UI.CommandBars.UICommand mnuAbout1;
		private Janus.Windows.UI.CommandBars.UICommand mnuTools;
		private Janus.Windows.UI.CommandBars.UICommand mnuTools1;
		private Janus.Windows.UI.CommandBars.UICommand mnuCustomize;
        private System.Windows.Forms.ImageList ilToolbar;
        /// <summary>
        /// Internal so other forms in the assembly can write to the status bar of the main window.
        /// </summary>
        internal Janus.Windows.UI.StatusBar.UIStatusBar uiSBar;
		private Janus.Windows.UI.CommandBars.UICommand mnuCloseAll;
		private Janus.Windows.UI.CommandBars.UICommand mnuCloseAll1;
		/// <summary>
		/// Container for designer-created components; components placed in it are released when the
		/// form is disposed.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Janus.Windows.UI.CommandBars.UIContextMenu cmDesigner;
		private Janus.Windows.UI.CommandBars.UICommand mnuClose2;
		private Janus.Windows.UI.CommandBars.UICommand mnuSave3;
		private Janus.Windows.UI.CommandBars.UICommand mnuSaveAs2;
		private Janus.Windows.UI.CommandBars.UICommand mnuCloseAllExceptThis;
		private Janus.Windows.UI.CommandBars.UICommand mnuCloseAllExceptThis1;
		private Janus.Windows.UI.CommandBars.UICommand Separator9;
		private Janus.Windows.UI.CommandBars.UICommand Separator11;
		private Janus.Windows.UI.CommandBars.UICommand Separator12;
		private Janus.Windows.UI.CommandBars.UICommand mnuCloseAllExceptThis2;
		private Janus.Windows.UI.CommandBars.UICommand mnuRename;
		private Janus.Windows.UI.CommandBars.UICommand mnuRename1;
		private Janus.Windows.UI.CommandBars.UICommandBar jcbPanels;
		private Janus.Windows.UI.CommandBars.UICommand mnuShowCategories;
		private Janus.Windows.UI.CommandBars.UICommand mnuShowInfos;
		private Janus.Windows.UI.CommandBars.UICommand mnuShowSequences;
		private Janus.Windows.UI.CommandBars.UICommand mnuShowSpecialNodes;
		private Janus.Windows.UI.CommandBars.UICommand mnuShowNavigation;
		private Janus.Windows.UI.CommandBars.UICommand mnuShowProperties;
		private Janus.Windows.UI.CommandBars.UICommand mnuDisplay;
		private Janus.Windows.UI.CommandBars.UICommand mnuDisplay1;
		private Janus.Windows.UI.CommandBars.UICommand mnuPanelsCloseAll;
		private Janus.Windows.UI.CommandBars.UICommand mnuPanelsOpenAll;
		private Janus.Windows.UI.CommandBars.UICommand mnuPanels;
		private Janus.Windows.UI.CommandBars.UICommand mnuShowCategories2;
		private Janus.Windows.UI.CommandBars.UICommand mnuShowSequences2;
		private Janus.Windows.UI.CommandBars.UICommand mnuShowSpecialNodes2;
		private Janus.Windows.UI.CommandBars.UICommand mnuShowNavigation2;
		private Janus.Windows.UI.CommandBars.UICommand mnuShowProperties2;
		private Janus.Windows.UI.CommandBars.UICommand mnuShowInfos2;
		private Janus.Windows.UI.CommandBars.UICommand Separator13;
		private Janus.Windows.UI.CommandBars.UICommand mnuPanelsOpenAll1;
		private Janus.Windows.UI.CommandBars.UICommand mnuPanelsCloseAll1;
		private Janus.Windows.UI.CommandBars.UICommand mnuToolBars;
		private Janus.Windows.UI.CommandBars.UICommand Separator14;
		private Janus.Windows.UI.CommandBars.UICommand mnuToolBars1;
		private ListView lvInfos;
		private ColumnHeader chMessage;
		private Janus.Windows.UI.CommandBars.UICommand mnuSaveAll;
		private Janus.Windows.UI.CommandBars.UICommand mnuSaveAll1;
		private Janus.Windows.UI.CommandBars.UICommand mnuOpenContainingFolder;
		private Janus.Windows.UI.CommandBars.UICommand mnuOpenContainingFolder1;
		private Janus.Windows.UI.CommandBars.UICommand Separator15;
        private Janus.Windows.UI.CommandBars.UICommand mnuShowExecutions;
		private Janus.Windows.UI.Dock.UIPanelGroup uiPanelGroupInfos;
		private Janus.Windows.UI.Dock.UIPanel uiPanelExecutions;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanelExecutionsContainer;
		private ListView lvExecutions;
		private Janus.Windows.UI.CommandBars.UICommand mnuProperties;
		private Janus.Windows.UI.CommandBars.UICommand mnuShowExecutions2;
		private Janus.Windows.UI.CommandBars.UICommand mnuProperties2;
		private Janus.Windows.UI.CommandBars.UICommand mnuScenario;
		private Janus.Windows.UI.CommandBars.UICommand mnuProperties1;
		private Janus.Windows.UI.CommandBars.UICommand Separator16;
		private Janus.Windows.UI.CommandBars.UICommand Separator18;
		private Janus.Windows.UI.CommandBars.UICommand Separator19;
		private Janus.Windows.UI.CommandBars.UICommand mnuTaskDelete;
		private Janus.Windows.UI.CommandBars.UICommand mnuTaskDeleteAll;
		private Janus.Windows.UI.CommandBars.UIContextMenu cmTask;
		private Janus.Windows.UI.CommandBars.UICommand mnuTaskDelete1;
		private Janus.Windows.UI.CommandBars.UICommand Separator20;
		private Janus.Windows.UI.CommandBars.UICommand mnuTaskDeleteAll1;
		private Janus.Windows.UI.CommandBars.UICommand mnuCallExecutionMonitor;
		private Janus.Windows.UI.CommandBars.UICommand mnuCallExecutionMonitor1;
		private Janus.Windows.UI.CommandBars.UICommand mnuMRUFiles;
		private Janus.Windows.UI.CommandBars.UICommand mnuMRUNone;
		private Janus.Windows.UI.CommandBars.UICommand mnuMRUNone1;
		private Janus.Windows.UI.CommandBars.UICommand mnuUserAccounts;
		private Janus.Windows.UI.CommandBars.UICommand mnuImport;
		private Janus.Windows.UI.CommandBars.UICommand Separator22;
		private Janus.Windows.UI.CommandBars.UICommand mnuPreferences;
		private Janus.Windows.UI.CommandBars.UICommand mnuPreferences1;
		private Janus.Windows.UI.CommandBars.UICommand mnuParameters;
		private Janus.Windows.UI.CommandBars.UICommand mnuParameters1;
		private Janus.Windows.UI.CommandBars.UICommand Separator5;
		private Janus.Windows.UI.CommandBars.UICommand mnuFullScreen1;
		private Janus.Windows.UI.CommandBars.UICommand mnuFullScreen;
		private Janus.Windows.UI.CommandBars.UICommand mnuFullScreen3;
		private Janus.Windows.UI.CommandBars.UICommand mnuSave1;
		private Janus.Windows.UI.CommandBars.UICommand mnuScenario1;
		private Janus.Windows.UI.CommandBars.UICommand Separator3;
		private Janus.Windows.UI.CommandBars.UICommand mnuPanels1;
		private Janus.Windows.UI.CommandBars.UICommand mnuGenerateDoc;
		private Janus.Windows.UI.CommandBars.UICommand mnuGenerateDoc1;
        private Janus.Windows.UI.CommandBars.UICommand mnuGenerateDoc2;
		private Janus.Windows.UI.CommandBars.UICommand Separator10;
		private System.Windows.Forms.WebBrowser webProperties;
        private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
        private Janus.Windows.UI.CommandBars.UICommand mnuDefaultPanelLayout;
		private Janus.Windows.UI.CommandBars.UICommand mnuDefaultPanelLayout1;
		private Janus.Windows.UI.Dock.UIPanel uiPanelVariables;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanelVariablesContainer;
		private Janus.Windows.UI.CommandBars.UICommand mnuShowVariables;
		private Janus.Windows.UI.CommandBars.UICommand mnuShowCategories1;
		private Janus.Windows.UI.CommandBars.UICommand mnuShowSequences1;
		private Janus.Windows.UI.CommandBars.UICommand mnuShowSpecialNodes1;
		private Janus.Windows.UI.CommandBars.UICommand mnuShowVariables1;
		private Janus.Windows.UI.CommandBars.UICommand mnuShowNavigation1;
		private Janus.Windows.UI.CommandBars.UICommand mnuShowProperties1;
		private Janus.Windows.UI.CommandBars.UICommand mnuShowInfos1;
		private Janus.Windows.UI.CommandBars.UICommand mnuShowExecutions1;
		private Janus.Windows.UI.CommandBars.UICommand mnuShowVariables2;
		private Janus.Windows.UI.CommandBars.UICommand mnuNewLink;
		private Janus.Windows.UI.CommandBars.UICommand mnuEditLink;
		private Janus.Windows.UI.CommandBars.UICommand mnuDeleteLink;
		private Janus.Windows.UI.CommandBars.UICommand mnuLockLink;
		private Janus.Windows.UI.CommandBars.UIContextMenu cmCustomLink;
		private Janus.Windows.UI.CommandBars.UICommand mnuNewLink1;
		private Janus.Windows.UI.CommandBars.UICommand mnuEditLink1;
		private Janus.Windows.UI.CommandBars.UICommand mnuDeleteLink1;
		private Janus.Windows.UI.CommandBars.UICommand Separator17;
		private Janus.Windows.UI.CommandBars.UICommand mnuLockLink1;
		private Janus.Windows.UI.CommandBars.UICommand mnuDeleteAllLinks;
		private Janus.Windows.UI.CommandBars.UICommand Separator21;
		private Janus.Windows.UI.CommandBars.UICommand mnuDeleteAllLinks1;
		private System.Windows.Forms.ToolTip toolTipDesigner;

		#endregion // INSTANCE DATA

		#region CONSTRUCTION
        
        /// <summary>
        /// The steps run in a fixed order, and each may depend on the ones before it, so moving a
        /// call can leave a later step working with objects that are not ready yet.
        /// </summary>
        public frmDesigner()
		{
            try
            {
                InitializeComponent();

                // Assigned after InitializeComponent so it replaces any font the designer code
                // set; child controls that do not set their own font inherit this one through
                // Windows Forms ambient font behaviour.
                Font = Program.DesignerPreferences.GetFont();

                InitializeObjects();
                InitializeListener();
                InitializeText();
                LoadCategoriesImages();
                CreateLinkModelsButtons();
                CreateSpecialNodesButtons();
                CreateVariableManager();
                FormatExecutionListView();
                LoadExecutionBackupFiles();
                LoadImportedScenario();
                // In the normal path this is the last step, so rights are applied once every
                // control and button has been created.
                ApplyRights();
            }
            catch (Exception e)
            {
                // Any exception from a step above skips every later step, so the full error is
                // shown and the user rights are still applied to the controls built so far.
                MessageBox.Show( e.ToString(), Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand );
                // This also runs when ApplyRights itself was the step that failed, and an
                // exception thrown here leaves the constructor without being caught.
                ApplyRights();
            }
		}
				
		#endregion CONSTRUCTION

        #region PROPERTIES

        /// <summary>
        /// Read-only, with no lazy creation; callers get null if the field has not been set yet.
        /// </summary>
        public ExecutionManager ExecutionManager
        {
            get
            {
                return executionMgr;
            }
        }

		/// <summary>
		/// Example: before any directory is assigned, the getter returns the Personal folder path;
		/// after a value is assigned it returns that value. Assigning null brings the fallback
		/// back, while an empty string is not null and is returned as it is.
		/// </summary>
		internal string LastAccessedDirectory
		{
			get
			{
				if( lastAccessedDirectory == null )
					return Environment.GetFolderPath( Environment.SpecialFolder.Personal );

				return lastAccessedDirectory;
			}
			set { lastAccessedDirectory = value; }
		}

        /// <summary>
        /// Read-only view of paseoHomePath, with no fallback, so it returns null when the field is
        /// unset.
        /// </summary>
        internal string PaseoHome
        {
            get
            {
                return paseoHomePath;
            }
        }

        internal ScenarioInfoFile ScenarioList
        {
            get { return scenarioList; }
        }
        #endregion // PROPERTIES

        #region INITIALIZATION

        /// <summary>
        /// Field initializers run before the constructor body, so this progress bar already exists
        /// when InitializeComponent and the setup steps run, even if one of them throws.
        /// </summary>
        private Janus.Windows.EditControls.UIProgressBar openProgressBar = new Janus.Windows.EditControls.UIProgressBar();
  
		#endregion // INITIALIZATION

	}
}
