/*
 * A modal preferences dialog edits a private clone of the caller's Preferences: display options,
 * the local IP and port used for communication, advanced settings, and the grouping of catalog
 * entries into categories. Categories are edited in a two-level tree: each root node carries a
 * Category in its Tag, and each child node carries a CatalogEntry. The list beside the tree holds
 * every catalog entry not placed in any category. Buttons, keys, context menus and drag-and-drop
 * all route into the same move, add and remove helpers, and each of them sets a change flag.
 * Accept validates the fields, writes the controls back into the clone through SavePreferences and
 * closes with OK, so the caller reads ResultPreferences and both change flags after the dialog
 * closes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Janus.Windows.UI.CommandBars;
using Lassalle.Flow;
using Mitanor.Controls.CommonForms;
using Mitanor.MelnoRen.Catalog;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.PaseoWrappers;
using Mitanor.MelnoRen.SettingsObjects;
using Mitanor.MelnoRen.ToolBox;
using System.Resources;
using Janus.Windows.Common;
using Janus.Windows.UI.Tab;
using System.Reflection;
using System.IO;
using Mitanor.Controls.Toolbox;
using Janus.Windows.UI.Dock;
using Janus.Windows.GridEX.EditControls;

namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms
{
    #region class frmPreferences

    /// <summary>
    /// Classe reprsentant une fenutre d'options pour une application MitaNor.
    /// </summary>
    public partial class frmPreferences : frmBase
    {
        #region Variables

        /// <summary>
        /// Set by every edit to the category tree or the unassigned list. The tree is the only
        /// place category edits are kept until SavePreferences rebuilds prefs.Categories from it.
        /// </summary>
        private bool categoriesChanged;

        /// <summary>
        /// Set only in SavePreferences, when the chosen IP or port differs from the value held in
        /// prefs before the overwrite.
        /// </summary>
        private bool communicationParametersChanged;

        private frmDesigner masterDesigner;

        /// <summary>
        /// Shift between a category's IconIndex and its image index in ilCommon. It equals the
        /// number of catalog images minus one, so with 40 catalog images it is 39, and an IconIndex
        /// of 1 maps to image 40, the first category icon loaded after them.
        /// </summary>
        private int ilOffset;

        /// <summary>
        /// Working copy edited by the dialog and returned by ResultPreferences. The caller's own
        /// object is only cloned, never written.
        /// </summary>
        private Preferences prefs;

        private Janus.Windows.EditControls.UIGroupBox uiBackground;
        private Janus.Windows.EditControls.UIGroupBox uiBackTab;
        private UIPanelManager uiPanelMgr;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTipPrefs;
        private Janus.Windows.UI.CommandBars.UICommandManager uiCmdMgr;
        private Janus.Windows.UI.CommandBars.UICommand mnuAddCategory;
        private Janus.Windows.UI.CommandBars.UICommand mnuDeleteCategory;
        private Janus.Windows.UI.CommandBars.UICommand mnuRenameCategory;
        private Janus.Windows.UI.CommandBars.UICommand mnuMoveUp;
        private Janus.Windows.UI.CommandBars.UICommand mnuMoveDown;
        private Janus.Windows.UI.CommandBars.UICommand mnuAddToCategory;
        private Janus.Windows.UI.CommandBars.UICommand mnuRemoveFromCategory;
        private Janus.Windows.UI.CommandBars.UIContextMenu cmCategories;
        private Janus.Windows.UI.CommandBars.UIContextMenu cmUnaffected;
        private Janus.Windows.UI.CommandBars.UICommand mnuAddCategory1;
        private Janus.Windows.UI.CommandBars.UICommand mnuDeleteCategory1;
        private Janus.Windows.UI.CommandBars.UICommand mnuRenameCategory1;
        private Janus.Windows.UI.CommandBars.UICommand Separator1;
        private Janus.Windows.UI.CommandBars.UICommand mnuMoveUp1;
        private Janus.Windows.UI.CommandBars.UICommand mnuMoveDown1;
        private Janus.Windows.UI.CommandBars.UICommand mnuRemoveFromCategory1;
        private Janus.Windows.UI.CommandBars.UICommand Separator2;
        private Janus.Windows.UI.CommandBars.UICommand mnuAddToCategory1;
        private Janus.Windows.UI.CommandBars.UICommand mnuModifyCategory1;
        private GroupBox groupBox1;
        private UIRebar TopRebar1;
        private UIRebar BottomRebar1;
        private UIRebar LeftRebar1;
        private UIRebar RightRebar1;
        private Janus.Windows.UI.CommandBars.UICommand mnuResetDefaultCategories;
        private Janus.Windows.UI.CommandBars.UICommand mnuResetDefaultCategories1;
        private UICommand Separator3;
        private ImageList ilCommon;
        private UITab uiTabPreferences;
        private UITabPage uiTabCategories;
        private Janus.Windows.EditControls.UIButton btnDown;
        private Janus.Windows.EditControls.UIButton btnUp;
        private Label lblCategories;
        private Label lblAvailableWrappers;
        private Janus.Windows.EditControls.UIButton btnRemove;
        private Janus.Windows.EditControls.UIButton btnAdd;
        private TreeView tvCategories;
        private ListView lvWrappers;
        private ColumnHeader chName;
        private UITabPage uiTabDisplay;
        private GroupBox gbxAddFlow;
        private Janus.Windows.EditControls.UIComboBox cbZoomLevels;
        private Label lblLinkStyle;
        private Janus.Windows.EditControls.UIComboBox cbLinkStyle;
        private Label lblLoopFlowBackColor;
        private Janus.Windows.EditControls.UIColorButton ucbLoopFlowBackColor;
        private Label lblGridStyle;
        private Janus.Windows.EditControls.UIComboBox cbGridStyle;
        private Label lblZoomLevel;
        private Janus.Windows.EditControls.UICheckBox chkShowGrid;
        private Label lblMasterViewBackColor;
        private Janus.Windows.EditControls.UIColorButton ucbMasterViewBackColor;
        private GroupBox gbxGeneral;
        private Janus.Windows.EditControls.UIComboBox cbWrappersView;
        private Label lblWrappersView;
        private Label lblPreviewTextSize;
        private Label lblTextSize;
        private Janus.Windows.EditControls.UIComboBox cbTextSize;
        private UITabPage uiTabCommunication;
        private PictureBox pbWarning;
        private Label lblWarning;
        private GroupBox gbxCommunicationParams;
        private Label lblSender;
        private NumericEditBox txtSenderPort;
        private Janus.Windows.EditControls.UIComboBox cbLocalIPs;
        private Label lblSenderPort;
        private UITabPage uiTabAdvanced;
        private GroupBox gbxAdvanced;
        private Label lblExecutionBackupFileNumber;
        private IntegerUpDown iudExecutionBackupFileNumber;
        private Janus.Windows.EditControls.UIButton btnDefault;
        private Janus.Windows.EditControls.UIButton btnResetCustomMessageBox;
        private Label lblResetAllCustomMessageBox;
        private Janus.Windows.EditControls.UIButton btnRenewCatalogsImages;
        private Label lblResetCatalogsImages;
        private Label lblStopMessages;
        private TreeView tvResetCustomMessagesBoxes;
        private Janus.Windows.UI.CommandBars.UICommand mnuModifyCategory;
        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur standard.
        /// </summary>
        public frmPreferences(Preferences prefs, frmDesigner designer)
        {
            // The designer reference is only stored here.
            masterDesigner = designer;
            // Cloning first means that closing with Cancel leaves the caller's preferences as they
            // were, because every edit goes into this copy.
            this.prefs = (Preferences)prefs.Clone();

            InitializeComponent();
            // The font is taken from the caller's preferences, so the dialog opens at the text
            // size that is currently in force.
            this.Font = prefs.GetFont();
            InitializeText();
            // This must run before LoadCategories, because that method builds node image indexes
            // from ilOffset, which is computed here.
            InitializeImageList();
            // PopulateCombos fills the combo items before SetDefaultValues and LoadPreferences
            // run.
            PopulateCombos();

            SetDefaultValues();
            LoadPreferences();
            // Categories are loaded last. They rebuild both the tree and the unassigned list from
            // prefs.
            LoadCategories();

            // Focus starts on the list of unassigned entries.
            ActiveControl = lvWrappers;
        }

        #endregion

        #region Proprits

        /// <summary>
        /// Read by the caller after the dialog closes, to find out whether the category tree was
        /// edited in any way.
        /// </summary>
        public bool CategoriesChanged
        {
            get
            {
                return categoriesChanged;
            }
        }

        public bool CommunicationParametersChanged
        {
            get
            {
                return communicationParametersChanged;
            }
        }

        /// <summary>
        /// Returns the edited clone. SavePreferences has written the controls into it only when
        /// Accept passed validation.
        /// </summary>
        public Preferences ResultPreferences
        {
            get
            {
                return prefs;
            }
        }

        #endregion

        #region Mthodes

        #region Windows Form Designer generated code

        /// <summary>
        /// Mthode ncessaire la dsignation - ne pas modifier
        /// le contenu de cette mthode avec l'diteur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPreferences));
            TreeNode node1 = new TreeNode("<Enable Forbidden Characters Message>");
            this.uiBackground = new Janus.Windows.EditControls.UIGroupBox();
            this.uiBackTab = new Janus.Windows.EditControls.UIGroupBox();
            this.uiTabPreferences = new Janus.Windows.UI.Tab.UITab();
            this.uiTabCategories = new Janus.Windows.UI.Tab.UITabPage();
            this.btnDown = new Janus.Windows.EditControls.UIButton();
            this.btnUp = new Janus.Windows.EditControls.UIButton();
            this.lblCategories = new System.Windows.Forms.Label();
            this.lblAvailableWrappers = new System.Windows.Forms.Label();
            this.btnRemove = new Janus.Windows.EditControls.UIButton();
            this.btnAdd = new Janus.Windows.EditControls.UIButton();
            this.tvCategories = new System.Windows.Forms.TreeView();
            this.lvWrappers = new System.Windows.Forms.ListView();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.ilCommon = new System.Windows.Forms.ImageList(this.components);
            this.uiTabDisplay = new Janus.Windows.UI.Tab.UITabPage();
            this.btnDefault = new Janus.Windows.EditControls.UIButton();
            this.gbxAddFlow = new System.Windows.Forms.GroupBox();
            this.cbZoomLevels = new Janus.Windows.EditControls.UIComboBox();
            this.lblLinkStyle = new System.Windows.Forms.Label();
            this.cbLinkStyle = new Janus.Windows.EditControls.UIComboBox();
            this.lblLoopFlowBackColor = new System.Windows.Forms.Label();
            this.ucbLoopFlowBackColor = new Janus.Windows.EditControls.UIColorButton();
            this.lblGridStyle = new System.Windows.Forms.Label();
            this.cbGridStyle = new Janus.Windows.EditControls.UIComboBox();
            this.lblZoomLevel = new System.Windows.Forms.Label();
            this.chkShowGrid = new Janus.Windows.EditControls.UICheckBox();
            this.lblMasterViewBackColor = new System.Windows.Forms.Label();
            this.ucbMasterViewBackColor = new Janus.Windows.EditControls.UIColorButton();
            this.gbxGeneral = new System.Windows.Forms.GroupBox();
            this.cbWrappersView = new Janus.Windows.EditControls.UIComboBox();
            this.lblWrappersView = new System.Windows.Forms.Label();
            this.lblPreviewTextSize = new System.Windows.Forms.Label();
            this.lblTextSize = new System.Windows.Forms.Label();
            this.cbTextSize = new Janus.Windows.EditControls.UIComboBox();
            this.uiTabCommunication = new Janus.Windows.UI.Tab.UITabPage();
            this.pbWarning = new System.Windows.Forms.PictureBox();
            this.lblWarning = new System.Windows.Forms.Label();
            this.gbxCommunicationParams = new System.Windows.Forms.GroupBox();
            this.lblSender = new System.Windows.Forms.Label();
            this.txtSenderPort = new Janus.Windows.GridEX.EditControls.NumericEditBox();
            this.cbLocalIPs = new Janus.Windows.EditControls.UIComboBox();
            this.lblSenderPort = new System.Windows.Forms.Label();
            this.uiTabAdvanced = new Janus.Windows.UI.Tab.UITabPage();
            this.gbxAdvanced = new System.Windows.Forms.GroupBox();
            this.lblStopMessages = new System.Windows.Forms.Label();
            this.tvResetCustomMessagesBoxes = new System.Windows.Forms.TreeView();
            this.btnRenewCatalogsImages = new Janus.Windows.EditControls.UIButton();
            this.lblResetCatalogsImages = new System.Windows.Forms.Label();
            this.btnResetCustomMessageBox = new Janus.Windows.EditControls.UIButton();
            this.lblResetAllCustomMessageBox = new System.Windows.Forms.Label();
            this.lblExecutionBackupFileNumber = new System.Windows.Forms.Label();
            this.iudExecutionBackupFileNumber = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
            this.uiPanelMgr = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
            this.toolTipPrefs = new System.Windows.Forms.ToolTip(this.components);
            this.uiCmdMgr = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
            this.cmUnaffected = new Janus.Windows.UI.CommandBars.UIContextMenu();
            this.mnuAddToCategory1 = new Janus.Windows.UI.CommandBars.UICommand("mnuAddToCategory");
            this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.mnuAddCategory = new Janus.Windows.UI.CommandBars.UICommand("mnuAddCategory");
            this.mnuAddToCategory = new Janus.Windows.UI.CommandBars.UICommand("mnuAddToCategory");
            this.mnuModifyCategory = new Janus.Windows.UI.CommandBars.UICommand("mnuModifyCategory");
            this.mnuDeleteCategory = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteCategory");
            this.mnuRemoveFromCategory = new Janus.Windows.UI.CommandBars.UICommand("mnuRemoveFromCategory");
            this.mnuRenameCategory = new Janus.Windows.UI.CommandBars.UICommand("mnuRenameCategory");
            this.mnuResetDefaultCategories = new Janus.Windows.UI.CommandBars.UICommand("mnuResetDefaultCategories");
            this.mnuMoveUp = new Janus.Windows.UI.CommandBars.UICommand("mnuMoveUp");
            this.mnuMoveDown = new Janus.Windows.UI.CommandBars.UICommand("mnuMoveDown");
            this.cmCategories = new Janus.Windows.UI.CommandBars.UIContextMenu();
            this.mnuAddCategory1 = new Janus.Windows.UI.CommandBars.UICommand("mnuAddCategory");
            this.mnuDeleteCategory1 = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteCategory");
            this.mnuRenameCategory1 = new Janus.Windows.UI.CommandBars.UICommand("mnuRenameCategory");
            this.mnuModifyCategory1 = new Janus.Windows.UI.CommandBars.UICommand("mnuModifyCategory");
            this.Separator1 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuRemoveFromCategory1 = new Janus.Windows.UI.CommandBars.UICommand("mnuRemoveFromCategory");
            this.Separator2 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuMoveUp1 = new Janus.Windows.UI.CommandBars.UICommand("mnuMoveUp");
            this.mnuMoveDown1 = new Janus.Windows.UI.CommandBars.UICommand("mnuMoveDown");
            this.Separator3 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuResetDefaultCategories1 = new Janus.Windows.UI.CommandBars.UICommand("mnuResetDefaultCategories");
            this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.uiBackground)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiBackTab)).BeginInit();
            this.uiBackTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiTabPreferences)).BeginInit();
            this.uiTabPreferences.SuspendLayout();
            this.uiTabCategories.SuspendLayout();
            this.uiTabDisplay.SuspendLayout();
            this.gbxAddFlow.SuspendLayout();
            this.gbxGeneral.SuspendLayout();
            this.uiTabCommunication.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).BeginInit();
            this.gbxCommunicationParams.SuspendLayout();
            this.uiTabAdvanced.SuspendLayout();
            this.gbxAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelMgr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCmdMgr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmUnaffected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmCategories)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(619, 482);
            this.btnCancel.TabIndex = 7;
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new System.Drawing.Point(523, 482);
            this.btnAccept.TabIndex = 6;
            // 
            // uiBackground
            // 
            this.uiBackground.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.ControlGroupBox;
            this.uiBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiBackground.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
            this.uiBackground.Location = new System.Drawing.Point(0, 0);
            this.uiBackground.Name = "uiBackground";
            this.uiBackground.Size = new System.Drawing.Size(711, 515);
            this.uiBackground.TabIndex = 29;
            this.uiBackground.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // uiBackTab
            // 
            this.uiBackTab.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uiBackTab.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.ControlGroupBox;
            this.uiBackTab.Controls.Add(this.uiTabPreferences);
            this.uiBackTab.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
            this.uiBackTab.Location = new System.Drawing.Point(0, 0);
            this.uiBackTab.Name = "uiBackTab";
            this.uiBackTab.Size = new System.Drawing.Size(711, 476);
            this.uiBackTab.TabIndex = 30;
            this.uiBackTab.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // uiTabPreferences
            // 
            this.uiTabPreferences.Controls.Add(this.uiTabCategories);
            this.uiTabPreferences.Controls.Add(this.uiTabDisplay);
            this.uiTabPreferences.Controls.Add(this.uiTabCommunication);
            this.uiTabPreferences.Controls.Add(this.uiTabAdvanced);
            this.uiTabPreferences.Location = new System.Drawing.Point(2, 2);
            this.uiTabPreferences.Name = "uiTabPreferences";
            this.uiTabPreferences.ShowFocusRectangle = false;
            this.uiTabPreferences.Size = new System.Drawing.Size(707, 472);
            this.uiTabPreferences.TabIndex = 30;
            this.uiTabPreferences.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
            this.uiTabCategories,
            this.uiTabDisplay,
            this.uiTabCommunication,
            this.uiTabAdvanced});
            this.uiTabPreferences.VisualStyle = Janus.Windows.UI.Tab.TabVisualStyle.Office2003;
            // 
            // uiTabCategories
            // 
            this.uiTabCategories.Controls.Add(this.btnDown);
            this.uiTabCategories.Controls.Add(this.btnUp);
            this.uiTabCategories.Controls.Add(this.lblCategories);
            this.uiTabCategories.Controls.Add(this.lblAvailableWrappers);
            this.uiTabCategories.Controls.Add(this.btnRemove);
            this.uiTabCategories.Controls.Add(this.btnAdd);
            this.uiTabCategories.Controls.Add(this.tvCategories);
            this.uiTabCategories.Controls.Add(this.lvWrappers);
            this.uiTabCategories.Image = ((System.Drawing.Image)(resources.GetObject("uiTabCategories.Image")));
            this.uiTabCategories.Key = "tpCategories";
            this.uiTabCategories.Location = new System.Drawing.Point(1, 23);
            this.uiTabCategories.Name = "uiTabCategories";
            this.uiTabCategories.Size = new System.Drawing.Size(705, 448);
            this.uiTabCategories.TabIndex = 1;
            this.uiTabCategories.Text = "<Categories>";
            this.uiTabCategories.Visible = false;
            // 
            // btnDown
            // 
            this.btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDown.HighlightActiveButton = false;
            this.btnDown.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDown.Icon")));
            this.btnDown.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Center;
            this.btnDown.Location = new System.Drawing.Point(666, 59);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(32, 32);
            this.btnDown.TabIndex = 5;
            this.btnDown.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            this.btnDown.MouseHover += new System.EventHandler(this.btnDown_MouseHover);
            // 
            // btnUp
            // 
            this.btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUp.HighlightActiveButton = false;
            this.btnUp.Icon = ((System.Drawing.Icon)(resources.GetObject("btnUp.Icon")));
            this.btnUp.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Center;
            this.btnUp.Location = new System.Drawing.Point(666, 24);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(32, 32);
            this.btnUp.TabIndex = 4;
            this.btnUp.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            this.btnUp.MouseHover += new System.EventHandler(this.btnUp_MouseHover);
            // 
            // lblCategories
            // 
            this.lblCategories.AutoSize = true;
            this.lblCategories.BackColor = System.Drawing.Color.Transparent;
            this.lblCategories.Location = new System.Drawing.Point(358, 4);
            this.lblCategories.Name = "lblCategories";
            this.lblCategories.Size = new System.Drawing.Size(87, 13);
            this.lblCategories.TabIndex = 5;
            this.lblCategories.Text = "<Categories>";
            this.lblCategories.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblAvailableWrappers
            // 
            this.lblAvailableWrappers.AutoSize = true;
            this.lblAvailableWrappers.BackColor = System.Drawing.Color.Transparent;
            this.lblAvailableWrappers.Location = new System.Drawing.Point(9, 4);
            this.lblAvailableWrappers.Name = "lblAvailableWrappers";
            this.lblAvailableWrappers.Size = new System.Drawing.Size(132, 13);
            this.lblAvailableWrappers.TabIndex = 4;
            this.lblAvailableWrappers.Text = "<AvailableWrappers>";
            this.lblAvailableWrappers.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // btnRemove
            // 
            this.btnRemove.HighlightActiveButton = false;
            this.btnRemove.Icon = ((System.Drawing.Icon)(resources.GetObject("btnRemove.Icon")));
            this.btnRemove.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Center;
            this.btnRemove.Location = new System.Drawing.Point(318, 196);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(32, 32);
            this.btnRemove.TabIndex = 2;
            this.btnRemove.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            this.btnRemove.MouseHover += new System.EventHandler(this.btnRemove_MouseHover);
            // 
            // btnAdd
            // 
            this.btnAdd.HighlightActiveButton = false;
            this.btnAdd.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAdd.Icon")));
            this.btnAdd.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Center;
            this.btnAdd.Location = new System.Drawing.Point(318, 161);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(32, 32);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnAdd.MouseHover += new System.EventHandler(this.btnAdd_MouseHover);
            // 
            // tvCategories
            // 
            this.tvCategories.AllowDrop = true;
            this.tvCategories.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tvCategories.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvCategories.FullRowSelect = true;
            this.tvCategories.HideSelection = false;
            this.tvCategories.LabelEdit = true;
            this.tvCategories.Location = new System.Drawing.Point(360, 24);
            this.tvCategories.Name = "tvCategories";
            this.tvCategories.Size = new System.Drawing.Size(300, 412);
            this.tvCategories.TabIndex = 3;
            this.tvCategories.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvCategories_DragDrop);
            this.tvCategories.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvCategories_AfterLabelEdit);
            this.tvCategories.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvCategories_AfterSelect);
            this.tvCategories.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvCategories_DragEnter);
            this.tvCategories.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvCategories_BeforeLabelEdit);
            this.tvCategories.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvCategories_KeyDown);
            this.tvCategories.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvCategories_ItemDrag);
            this.tvCategories.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvCategories_MouseDown);
            // 
            // lvWrappers
            // 
            this.lvWrappers.AllowDrop = true;
            this.lvWrappers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lvWrappers.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvWrappers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chName});
            this.uiCmdMgr.SetContextMenu(this.lvWrappers, this.cmUnaffected);
            this.lvWrappers.FullRowSelect = true;
            this.lvWrappers.Location = new System.Drawing.Point(8, 24);
            this.lvWrappers.Name = "lvWrappers";
            this.lvWrappers.Size = new System.Drawing.Size(300, 412);
            this.lvWrappers.SmallImageList = this.ilCommon;
            this.lvWrappers.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvWrappers.TabIndex = 0;
            this.lvWrappers.UseCompatibleStateImageBehavior = false;
            this.lvWrappers.View = System.Windows.Forms.View.Details;
            this.lvWrappers.DragEnter += new System.Windows.Forms.DragEventHandler(this.lvWrappers_DragEnter);
            this.lvWrappers.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvWrappers_DragDrop);
            this.lvWrappers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvWrappers_KeyDown);
            this.lvWrappers.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lvWrappers_ItemDrag);
            // 
            // chName
            // 
            this.chName.Text = "<Name>";
            this.chName.Width = 284;
            // 
            // ilCommon
            // 
            this.ilCommon.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            this.ilCommon.ImageSize = new System.Drawing.Size(32, 32);
            this.ilCommon.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // uiTabDisplay
            // 
            this.uiTabDisplay.Controls.Add(this.btnDefault);
            this.uiTabDisplay.Controls.Add(this.gbxAddFlow);
            this.uiTabDisplay.Controls.Add(this.gbxGeneral);
            this.uiTabDisplay.Image = ((System.Drawing.Image)(resources.GetObject("uiTabDisplay.Image")));
            this.uiTabDisplay.Key = "tpGeneral";
            this.uiTabDisplay.Location = new System.Drawing.Point(1, 23);
            this.uiTabDisplay.Name = "uiTabDisplay";
            this.uiTabDisplay.Size = new System.Drawing.Size(705, 448);
            this.uiTabDisplay.TabIndex = 0;
            this.uiTabDisplay.Text = "<Display>";
            // 
            // btnDefault
            // 
            this.btnDefault.HighlightActiveButton = false;
            this.btnDefault.Location = new System.Drawing.Point(16, 407);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(110, 28);
            this.btnDefault.TabIndex = 55;
            this.btnDefault.Text = "<Default>";
            this.btnDefault.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // gbxAddFlow
            // 
            this.gbxAddFlow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxAddFlow.BackColor = System.Drawing.Color.Transparent;
            this.gbxAddFlow.Controls.Add(this.cbZoomLevels);
            this.gbxAddFlow.Controls.Add(this.lblLinkStyle);
            this.gbxAddFlow.Controls.Add(this.cbLinkStyle);
            this.gbxAddFlow.Controls.Add(this.lblLoopFlowBackColor);
            this.gbxAddFlow.Controls.Add(this.ucbLoopFlowBackColor);
            this.gbxAddFlow.Controls.Add(this.lblGridStyle);
            this.gbxAddFlow.Controls.Add(this.cbGridStyle);
            this.gbxAddFlow.Controls.Add(this.lblZoomLevel);
            this.gbxAddFlow.Controls.Add(this.chkShowGrid);
            this.gbxAddFlow.Controls.Add(this.lblMasterViewBackColor);
            this.gbxAddFlow.Controls.Add(this.ucbMasterViewBackColor);
            this.gbxAddFlow.Location = new System.Drawing.Point(16, 191);
            this.gbxAddFlow.Name = "gbxAddFlow";
            this.gbxAddFlow.Size = new System.Drawing.Size(677, 210);
            this.gbxAddFlow.TabIndex = 1;
            this.gbxAddFlow.TabStop = false;
            this.gbxAddFlow.Text = "<AddFlow>";
            // 
            // cbZoomLevels
            // 
            this.cbZoomLevels.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cbZoomLevels.Location = new System.Drawing.Point(324, 98);
            this.cbZoomLevels.Name = "cbZoomLevels";
            this.cbZoomLevels.Size = new System.Drawing.Size(192, 21);
            this.cbZoomLevels.TabIndex = 55;
            this.cbZoomLevels.TextAlignment = Janus.Windows.EditControls.TextAlignment.Center;
            this.cbZoomLevels.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // lblLinkStyle
            // 
            this.lblLinkStyle.AutoSize = true;
            this.lblLinkStyle.BackColor = System.Drawing.Color.Transparent;
            this.lblLinkStyle.Location = new System.Drawing.Point(11, 180);
            this.lblLinkStyle.Name = "lblLinkStyle";
            this.lblLinkStyle.Size = new System.Drawing.Size(81, 13);
            this.lblLinkStyle.TabIndex = 53;
            this.lblLinkStyle.Text = "<Link Style>";
            this.lblLinkStyle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbLinkStyle
            // 
            this.cbLinkStyle.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cbLinkStyle.Location = new System.Drawing.Point(324, 176);
            this.cbLinkStyle.Name = "cbLinkStyle";
            this.cbLinkStyle.Size = new System.Drawing.Size(192, 21);
            this.cbLinkStyle.TabIndex = 52;
            this.cbLinkStyle.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // lblLoopFlowBackColor
            // 
            this.lblLoopFlowBackColor.AutoSize = true;
            this.lblLoopFlowBackColor.BackColor = System.Drawing.Color.Transparent;
            this.lblLoopFlowBackColor.Location = new System.Drawing.Point(11, 64);
            this.lblLoopFlowBackColor.Name = "lblLoopFlowBackColor";
            this.lblLoopFlowBackColor.Size = new System.Drawing.Size(136, 13);
            this.lblLoopFlowBackColor.TabIndex = 51;
            this.lblLoopFlowBackColor.Text = "<LoopFlowBackColor>";
            this.lblLoopFlowBackColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ucbLoopFlowBackColor
            // 
            this.ucbLoopFlowBackColor.ColorPicker.Location = new System.Drawing.Point(0, 0);
            this.ucbLoopFlowBackColor.ColorPicker.Name = "";
            this.ucbLoopFlowBackColor.ColorPicker.SelectedColor = System.Drawing.Color.Azure;
            this.ucbLoopFlowBackColor.ColorPicker.Size = new System.Drawing.Size(100, 100);
            this.ucbLoopFlowBackColor.ColorPicker.TabIndex = 0;
            this.ucbLoopFlowBackColor.HighlightActiveButton = false;
            this.ucbLoopFlowBackColor.ImageReplaceableColor = System.Drawing.Color.Empty;
            this.ucbLoopFlowBackColor.ImageSize = new System.Drawing.Size(32, 16);
            this.ucbLoopFlowBackColor.Location = new System.Drawing.Point(324, 58);
            this.ucbLoopFlowBackColor.Name = "ucbLoopFlowBackColor";
            this.ucbLoopFlowBackColor.SelectedColor = System.Drawing.Color.Azure;
            this.ucbLoopFlowBackColor.Size = new System.Drawing.Size(192, 24);
            this.ucbLoopFlowBackColor.TabIndex = 50;
            this.ucbLoopFlowBackColor.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // lblGridStyle
            // 
            this.lblGridStyle.AutoSize = true;
            this.lblGridStyle.BackColor = System.Drawing.Color.Transparent;
            this.lblGridStyle.Location = new System.Drawing.Point(11, 153);
            this.lblGridStyle.Name = "lblGridStyle";
            this.lblGridStyle.Size = new System.Drawing.Size(78, 13);
            this.lblGridStyle.TabIndex = 49;
            this.lblGridStyle.Text = "<GridStyle>";
            this.lblGridStyle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbGridStyle
            // 
            this.cbGridStyle.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cbGridStyle.Location = new System.Drawing.Point(324, 149);
            this.cbGridStyle.Name = "cbGridStyle";
            this.cbGridStyle.Size = new System.Drawing.Size(192, 21);
            this.cbGridStyle.TabIndex = 3;
            this.cbGridStyle.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // lblZoomLevel
            // 
            this.lblZoomLevel.AutoSize = true;
            this.lblZoomLevel.BackColor = System.Drawing.Color.Transparent;
            this.lblZoomLevel.Location = new System.Drawing.Point(11, 102);
            this.lblZoomLevel.Name = "lblZoomLevel";
            this.lblZoomLevel.Size = new System.Drawing.Size(88, 13);
            this.lblZoomLevel.TabIndex = 48;
            this.lblZoomLevel.Text = "<ZoomLevel>";
            this.lblZoomLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkShowGrid
            // 
            this.chkShowGrid.BackColor = System.Drawing.Color.Transparent;
            this.chkShowGrid.Location = new System.Drawing.Point(13, 126);
            this.chkShowGrid.Name = "chkShowGrid";
            this.chkShowGrid.Size = new System.Drawing.Size(384, 16);
            this.chkShowGrid.TabIndex = 2;
            this.chkShowGrid.Text = "<AddFlowShowGrid>";
            this.chkShowGrid.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.chkShowGrid.CheckedChanged += new System.EventHandler(this.chkShowGrid_CheckedChanged);
            // 
            // lblMasterViewBackColor
            // 
            this.lblMasterViewBackColor.AutoSize = true;
            this.lblMasterViewBackColor.BackColor = System.Drawing.Color.Transparent;
            this.lblMasterViewBackColor.Location = new System.Drawing.Point(11, 30);
            this.lblMasterViewBackColor.Name = "lblMasterViewBackColor";
            this.lblMasterViewBackColor.Size = new System.Drawing.Size(149, 13);
            this.lblMasterViewBackColor.TabIndex = 45;
            this.lblMasterViewBackColor.Text = "<MasterViewBackColor>";
            this.lblMasterViewBackColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ucbMasterViewBackColor
            // 
            this.ucbMasterViewBackColor.ColorPicker.Location = new System.Drawing.Point(0, 0);
            this.ucbMasterViewBackColor.ColorPicker.Name = "";
            this.ucbMasterViewBackColor.ColorPicker.SelectedColor = System.Drawing.Color.White;
            this.ucbMasterViewBackColor.ColorPicker.Size = new System.Drawing.Size(100, 100);
            this.ucbMasterViewBackColor.ColorPicker.TabIndex = 0;
            this.ucbMasterViewBackColor.HighlightActiveButton = false;
            this.ucbMasterViewBackColor.ImageReplaceableColor = System.Drawing.Color.Empty;
            this.ucbMasterViewBackColor.ImageSize = new System.Drawing.Size(32, 16);
            this.ucbMasterViewBackColor.Location = new System.Drawing.Point(324, 24);
            this.ucbMasterViewBackColor.Name = "ucbMasterViewBackColor";
            this.ucbMasterViewBackColor.SelectedColor = System.Drawing.Color.White;
            this.ucbMasterViewBackColor.Size = new System.Drawing.Size(192, 24);
            this.ucbMasterViewBackColor.TabIndex = 0;
            this.ucbMasterViewBackColor.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // gbxGeneral
            // 
            this.gbxGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxGeneral.BackColor = System.Drawing.Color.Transparent;
            this.gbxGeneral.Controls.Add(this.cbWrappersView);
            this.gbxGeneral.Controls.Add(this.lblWrappersView);
            this.gbxGeneral.Controls.Add(this.lblPreviewTextSize);
            this.gbxGeneral.Controls.Add(this.lblTextSize);
            this.gbxGeneral.Controls.Add(this.cbTextSize);
            this.gbxGeneral.Location = new System.Drawing.Point(16, 8);
            this.gbxGeneral.Name = "gbxGeneral";
            this.gbxGeneral.Size = new System.Drawing.Size(677, 177);
            this.gbxGeneral.TabIndex = 0;
            this.gbxGeneral.TabStop = false;
            this.gbxGeneral.Text = "<General>";
            // 
            // cbWrappersView
            // 
            this.cbWrappersView.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cbWrappersView.Location = new System.Drawing.Point(324, 24);
            this.cbWrappersView.Name = "cbWrappersView";
            this.cbWrappersView.Size = new System.Drawing.Size(192, 21);
            this.cbWrappersView.TabIndex = 42;
            this.cbWrappersView.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // lblWrappersView
            // 
            this.lblWrappersView.AutoSize = true;
            this.lblWrappersView.BackColor = System.Drawing.Color.Transparent;
            this.lblWrappersView.Location = new System.Drawing.Point(11, 29);
            this.lblWrappersView.Name = "lblWrappersView";
            this.lblWrappersView.Size = new System.Drawing.Size(105, 13);
            this.lblWrappersView.TabIndex = 41;
            this.lblWrappersView.Text = "<Wrapper View>";
            this.lblWrappersView.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPreviewTextSize
            // 
            this.lblPreviewTextSize.BackColor = System.Drawing.Color.Transparent;
            this.lblPreviewTextSize.Location = new System.Drawing.Point(322, 91);
            this.lblPreviewTextSize.Name = "lblPreviewTextSize";
            this.lblPreviewTextSize.Size = new System.Drawing.Size(349, 34);
            this.lblPreviewTextSize.TabIndex = 1;
            this.lblPreviewTextSize.Text = "<Preview>";
            // 
            // lblTextSize
            // 
            this.lblTextSize.AutoSize = true;
            this.lblTextSize.BackColor = System.Drawing.Color.Transparent;
            this.lblTextSize.Location = new System.Drawing.Point(11, 65);
            this.lblTextSize.Name = "lblTextSize";
            this.lblTextSize.Size = new System.Drawing.Size(74, 13);
            this.lblTextSize.TabIndex = 40;
            this.lblTextSize.Text = "<TextSize>";
            this.lblTextSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbTextSize
            // 
            this.cbTextSize.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cbTextSize.Location = new System.Drawing.Point(324, 60);
            this.cbTextSize.Name = "cbTextSize";
            this.cbTextSize.Size = new System.Drawing.Size(192, 21);
            this.cbTextSize.TabIndex = 0;
            this.cbTextSize.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.cbTextSize.SelectedIndexChanged += new System.EventHandler(this.cbTextSize_SelectedIndexChanged);
            // 
            // uiTabCommunication
            // 
            this.uiTabCommunication.Controls.Add(this.pbWarning);
            this.uiTabCommunication.Controls.Add(this.lblWarning);
            this.uiTabCommunication.Controls.Add(this.gbxCommunicationParams);
            this.uiTabCommunication.Image = ((System.Drawing.Image)(resources.GetObject("uiTabCommunication.Image")));
            this.uiTabCommunication.Key = "tpCommunication";
            this.uiTabCommunication.Location = new System.Drawing.Point(1, 23);
            this.uiTabCommunication.Name = "uiTabCommunication";
            this.uiTabCommunication.Size = new System.Drawing.Size(705, 448);
            this.uiTabCommunication.TabIndex = 3;
            this.uiTabCommunication.Text = "<Communication>";
            // 
            // pbWarning
            // 
            this.pbWarning.BackColor = System.Drawing.Color.Transparent;
            this.pbWarning.Image = ((System.Drawing.Image)(resources.GetObject("pbWarning.Image")));
            this.pbWarning.Location = new System.Drawing.Point(32, 104);
            this.pbWarning.Name = "pbWarning";
            this.pbWarning.Size = new System.Drawing.Size(32, 32);
            this.pbWarning.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbWarning.TabIndex = 2;
            this.pbWarning.TabStop = false;
            this.pbWarning.Visible = false;
            // 
            // lblWarning
            // 
            this.lblWarning.AutoSize = true;
            this.lblWarning.BackColor = System.Drawing.Color.Transparent;
            this.lblWarning.Location = new System.Drawing.Point(72, 112);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(72, 13);
            this.lblWarning.TabIndex = 1;
            this.lblWarning.Text = "<Warning>";
            this.lblWarning.Visible = false;
            // 
            // gbxCommunicationParams
            // 
            this.gbxCommunicationParams.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxCommunicationParams.BackColor = System.Drawing.Color.Transparent;
            this.gbxCommunicationParams.Controls.Add(this.lblSender);
            this.gbxCommunicationParams.Controls.Add(this.txtSenderPort);
            this.gbxCommunicationParams.Controls.Add(this.cbLocalIPs);
            this.gbxCommunicationParams.Controls.Add(this.lblSenderPort);
            this.gbxCommunicationParams.Location = new System.Drawing.Point(16, 8);
            this.gbxCommunicationParams.Name = "gbxCommunicationParams";
            this.gbxCommunicationParams.Size = new System.Drawing.Size(677, 88);
            this.gbxCommunicationParams.TabIndex = 0;
            this.gbxCommunicationParams.TabStop = false;
            this.gbxCommunicationParams.Text = "<Paramétrage Communication>";
            // 
            // lblSender
            // 
            this.lblSender.AutoSize = true;
            this.lblSender.BackColor = System.Drawing.Color.Transparent;
            this.lblSender.Location = new System.Drawing.Point(14, 30);
            this.lblSender.Name = "lblSender";
            this.lblSender.Size = new System.Drawing.Size(86, 13);
            this.lblSender.TabIndex = 31;
            this.lblSender.Text = "<Expéditeur>";
            // 
            // txtSenderPort
            // 
            this.txtSenderPort.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.txtSenderPort.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.txtSenderPort.FormatMask = Janus.Windows.GridEX.NumericEditFormatMask.Number;
            this.txtSenderPort.Location = new System.Drawing.Point(264, 48);
            this.txtSenderPort.Name = "txtSenderPort";
            this.txtSenderPort.Size = new System.Drawing.Size(88, 21);
            this.txtSenderPort.TabIndex = 1;
            this.txtSenderPort.Text = "9999";
            this.txtSenderPort.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.txtSenderPort.Value = ((ushort)(9999));
            this.txtSenderPort.ValueType = Janus.Windows.GridEX.NumericEditValueType.UInt16;
            this.txtSenderPort.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // cbLocalIPs
            // 
            this.cbLocalIPs.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cbLocalIPs.Location = new System.Drawing.Point(16, 48);
            this.cbLocalIPs.Name = "cbLocalIPs";
            this.cbLocalIPs.Size = new System.Drawing.Size(224, 20);
            this.cbLocalIPs.TabIndex = 0;
            this.cbLocalIPs.Text = "255.255.255.255";
            this.cbLocalIPs.TextAlignment = Janus.Windows.EditControls.TextAlignment.Center;
            this.cbLocalIPs.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.cbLocalIPs.SelectedIndexChanged += new System.EventHandler(this.cbLocalIPs_SelectedIndexChanged);
            this.cbLocalIPs.SelectedValueChanged += new System.EventHandler(this.cbLocalIPs_SelectedValueChanged);
            // 
            // lblSenderPort
            // 
            this.lblSenderPort.AutoSize = true;
            this.lblSenderPort.BackColor = System.Drawing.Color.Transparent;
            this.lblSenderPort.Location = new System.Drawing.Point(262, 30);
            this.lblSenderPort.Name = "lblSenderPort";
            this.lblSenderPort.Size = new System.Drawing.Size(48, 13);
            this.lblSenderPort.TabIndex = 32;
            this.lblSenderPort.Text = "<Port>";
            // 
            // uiTabAdvanced
            // 
            this.uiTabAdvanced.Controls.Add(this.gbxAdvanced);
            this.uiTabAdvanced.Image = ((System.Drawing.Image)(resources.GetObject("uiTabAdvanced.Image")));
            this.uiTabAdvanced.Key = "tpMisc";
            this.uiTabAdvanced.Location = new System.Drawing.Point(1, 23);
            this.uiTabAdvanced.Name = "uiTabAdvanced";
            this.uiTabAdvanced.Size = new System.Drawing.Size(705, 448);
            this.uiTabAdvanced.TabIndex = 2;
            this.uiTabAdvanced.Text = "<Advanced>";
            // 
            // gbxAdvanced
            // 
            this.gbxAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxAdvanced.BackColor = System.Drawing.Color.Transparent;
            this.gbxAdvanced.Controls.Add(this.lblStopMessages);
            this.gbxAdvanced.Controls.Add(this.tvResetCustomMessagesBoxes);
            this.gbxAdvanced.Controls.Add(this.btnRenewCatalogsImages);
            this.gbxAdvanced.Controls.Add(this.lblResetCatalogsImages);
            this.gbxAdvanced.Controls.Add(this.btnResetCustomMessageBox);
            this.gbxAdvanced.Controls.Add(this.lblResetAllCustomMessageBox);
            this.gbxAdvanced.Controls.Add(this.lblExecutionBackupFileNumber);
            this.gbxAdvanced.Controls.Add(this.iudExecutionBackupFileNumber);
            this.gbxAdvanced.Location = new System.Drawing.Point(16, 8);
            this.gbxAdvanced.Name = "gbxAdvanced";
            this.gbxAdvanced.Size = new System.Drawing.Size(677, 420);
            this.gbxAdvanced.TabIndex = 0;
            this.gbxAdvanced.TabStop = false;
            this.gbxAdvanced.Text = "<Advanced>";
            // 
            // lblStopMessages
            // 
            this.lblStopMessages.AutoSize = true;
            this.lblStopMessages.BackColor = System.Drawing.Color.Transparent;
            this.lblStopMessages.Location = new System.Drawing.Point(16, 73);
            this.lblStopMessages.Name = "lblStopMessages";
            this.lblStopMessages.Size = new System.Drawing.Size(110, 13);
            this.lblStopMessages.TabIndex = 48;
            this.lblStopMessages.Text = "<Stop Messages>";
            this.lblStopMessages.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tvResetCustomMessagesBoxes
            // 
            this.tvResetCustomMessagesBoxes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvResetCustomMessagesBoxes.CheckBoxes = true;
            this.tvResetCustomMessagesBoxes.FullRowSelect = true;
            this.tvResetCustomMessagesBoxes.Location = new System.Drawing.Point(19, 93);
            this.tvResetCustomMessagesBoxes.Name = "tvResetCustomMessagesBoxes";
            node1.Name = "nodEnableForbiddenCharactersMessage";
            node1.Text = "<Enable Forbidden Characters Message>";
            this.tvResetCustomMessagesBoxes.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            node1});
            this.tvResetCustomMessagesBoxes.ShowLines = false;
            this.tvResetCustomMessagesBoxes.ShowRootLines = false;
            this.tvResetCustomMessagesBoxes.Size = new System.Drawing.Size(485, 163);
            this.tvResetCustomMessagesBoxes.TabIndex = 43;
            // 
            // btnRenewCatalogsImages
            // 
            this.btnRenewCatalogsImages.HighlightActiveButton = false;
            this.btnRenewCatalogsImages.Location = new System.Drawing.Point(356, 334);
            this.btnRenewCatalogsImages.Name = "btnRenewCatalogsImages";
            this.btnRenewCatalogsImages.Size = new System.Drawing.Size(110, 28);
            this.btnRenewCatalogsImages.TabIndex = 45;
            this.btnRenewCatalogsImages.Text = "<Reset>";
            this.btnRenewCatalogsImages.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.btnRenewCatalogsImages.Click += new System.EventHandler(this.btnRenewCatalogsImages_Click);
            // 
            // lblResetCatalogsImages
            // 
            this.lblResetCatalogsImages.BackColor = System.Drawing.Color.Transparent;
            this.lblResetCatalogsImages.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblResetCatalogsImages.Location = new System.Drawing.Point(19, 334);
            this.lblResetCatalogsImages.Name = "lblResetCatalogsImages";
            this.lblResetCatalogsImages.Size = new System.Drawing.Size(256, 44);
            this.lblResetCatalogsImages.TabIndex = 46;
            this.lblResetCatalogsImages.Text = "<Reset Catalogs Images>";
            // 
            // btnResetCustomMessageBox
            // 
            this.btnResetCustomMessageBox.HighlightActiveButton = false;
            this.btnResetCustomMessageBox.Location = new System.Drawing.Point(356, 272);
            this.btnResetCustomMessageBox.Name = "btnResetCustomMessageBox";
            this.btnResetCustomMessageBox.Size = new System.Drawing.Size(110, 28);
            this.btnResetCustomMessageBox.TabIndex = 44;
            this.btnResetCustomMessageBox.Text = "<Reset>";
            this.btnResetCustomMessageBox.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.btnResetCustomMessageBox.Click += new System.EventHandler(this.btnResetCustomMessageBox_Click);
            // 
            // lblResetAllCustomMessageBox
            // 
            this.lblResetAllCustomMessageBox.BackColor = System.Drawing.Color.Transparent;
            this.lblResetAllCustomMessageBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblResetAllCustomMessageBox.Location = new System.Drawing.Point(19, 272);
            this.lblResetAllCustomMessageBox.Name = "lblResetAllCustomMessageBox";
            this.lblResetAllCustomMessageBox.Size = new System.Drawing.Size(256, 44);
            this.lblResetAllCustomMessageBox.TabIndex = 44;
            this.lblResetAllCustomMessageBox.Text = "<Reset All CustomMessageBox>";
            // 
            // lblExecutionBackupFileNumber
            // 
            this.lblExecutionBackupFileNumber.AutoSize = true;
            this.lblExecutionBackupFileNumber.BackColor = System.Drawing.Color.Transparent;
            this.lblExecutionBackupFileNumber.Location = new System.Drawing.Point(16, 34);
            this.lblExecutionBackupFileNumber.Name = "lblExecutionBackupFileNumber";
            this.lblExecutionBackupFileNumber.Size = new System.Drawing.Size(198, 13);
            this.lblExecutionBackupFileNumber.TabIndex = 43;
            this.lblExecutionBackupFileNumber.Text = "<Execution Backup File Number>";
            this.lblExecutionBackupFileNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // iudExecutionBackupFileNumber
            // 
            this.iudExecutionBackupFileNumber.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.iudExecutionBackupFileNumber.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.iudExecutionBackupFileNumber.Location = new System.Drawing.Point(356, 30);
            this.iudExecutionBackupFileNumber.Minimum = 1;
            this.iudExecutionBackupFileNumber.Name = "iudExecutionBackupFileNumber";
            this.iudExecutionBackupFileNumber.Size = new System.Drawing.Size(110, 21);
            this.iudExecutionBackupFileNumber.TabIndex = 42;
            this.iudExecutionBackupFileNumber.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.iudExecutionBackupFileNumber.Value = 1;
            this.iudExecutionBackupFileNumber.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // uiPanelMgr
            // 
            this.uiPanelMgr.ContainerControl = this.uiBackTab;
            this.uiPanelMgr.PanelPadding.Bottom = 1;
            this.uiPanelMgr.PanelPadding.Left = 1;
            this.uiPanelMgr.PanelPadding.Right = 1;
            this.uiPanelMgr.PanelPadding.Top = 1;
            // 
            // uiCmdMgr
            // 
            this.uiCmdMgr.BottomRebar = this.BottomRebar1;
            this.uiCmdMgr.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuAddCategory,
            this.mnuAddToCategory,
            this.mnuModifyCategory,
            this.mnuDeleteCategory,
            this.mnuRemoveFromCategory,
            this.mnuRenameCategory,
            this.mnuResetDefaultCategories,
            this.mnuMoveUp,
            this.mnuMoveDown});
            this.uiCmdMgr.ContainerControl = this;
            this.uiCmdMgr.ContextMenus.AddRange(new Janus.Windows.UI.CommandBars.UIContextMenu[] {
            this.cmUnaffected,
            this.cmCategories});
            this.uiCmdMgr.Id = new System.Guid("0a5fba4b-fa83-4ebd-9a03-395799dd5266");
            this.uiCmdMgr.LeftRebar = this.LeftRebar1;
            this.uiCmdMgr.RightRebar = this.RightRebar1;
            this.uiCmdMgr.TopRebar = this.TopRebar1;
            this.uiCmdMgr.CommandClick += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.uiCmdMgr_CommandClick);
            // 
            // cmUnaffected
            // 
            this.cmUnaffected.CommandManager = this.uiCmdMgr;
            this.cmUnaffected.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuAddToCategory1});
            this.cmUnaffected.Key = "cmUnaffected";
            this.cmUnaffected.Popup += new System.EventHandler(this.cmUnaffected_Popup);
            // 
            // mnuAddToCategory1
            // 
            this.mnuAddToCategory1.Key = "mnuAddToCategory";
            this.mnuAddToCategory1.Name = "mnuAddToCategory1";
            // 
            // BottomRebar1
            // 
            this.BottomRebar1.CommandManager = this.uiCmdMgr;
            this.BottomRebar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomRebar1.Location = new System.Drawing.Point(0, 0);
            this.BottomRebar1.Name = "BottomRebar1";
            this.BottomRebar1.Size = new System.Drawing.Size(0, 0);
            this.BottomRebar1.TabIndex = 0;
            // 
            // mnuAddCategory
            // 
            this.mnuAddCategory.Key = "mnuAddCategory";
            this.mnuAddCategory.Name = "mnuAddCategory";
            this.mnuAddCategory.Shortcut = System.Windows.Forms.Shortcut.Ins;
            this.mnuAddCategory.Text = "<Add>";
            // 
            // mnuAddToCategory
            // 
            this.mnuAddToCategory.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuAddToCategory.Icon")));
            this.mnuAddToCategory.Key = "mnuAddToCategory";
            this.mnuAddToCategory.Name = "mnuAddToCategory";
            this.mnuAddToCategory.Text = "<AddToCateogry>";
            // 
            // mnuModifyCategory
            // 
            this.mnuModifyCategory.Key = "mnuModifyCategory";
            this.mnuModifyCategory.Name = "mnuModifyCategory";
            this.mnuModifyCategory.Text = "<ChangeImage>";
            // 
            // mnuDeleteCategory
            // 
            this.mnuDeleteCategory.Key = "mnuDeleteCategory";
            this.mnuDeleteCategory.Name = "mnuDeleteCategory";
            this.mnuDeleteCategory.Shortcut = System.Windows.Forms.Shortcut.Del;
            this.mnuDeleteCategory.Text = "<Delete>";
            // 
            // mnuRemoveFromCategory
            // 
            this.mnuRemoveFromCategory.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuRemoveFromCategory.Icon")));
            this.mnuRemoveFromCategory.Key = "mnuRemoveFromCategory";
            this.mnuRemoveFromCategory.Name = "mnuRemoveFromCategory";
            this.mnuRemoveFromCategory.Text = "<RemoveFromCategory>";
            // 
            // mnuRenameCategory
            // 
            this.mnuRenameCategory.Key = "mnuRenameCategory";
            this.mnuRenameCategory.Name = "mnuRenameCategory";
            this.mnuRenameCategory.Shortcut = System.Windows.Forms.Shortcut.F2;
            this.mnuRenameCategory.Text = "<Rename>";
            // 
            // mnuResetDefaultCategories
            // 
            this.mnuResetDefaultCategories.Key = "mnuResetDefaultCategories";
            this.mnuResetDefaultCategories.Name = "mnuResetDefaultCategories";
            this.mnuResetDefaultCategories.Text = "<CategoriesByDefault>";
            // 
            // mnuMoveUp
            // 
            this.mnuMoveUp.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuMoveUp.Icon")));
            this.mnuMoveUp.Key = "mnuMoveUp";
            this.mnuMoveUp.Name = "mnuMoveUp";
            this.mnuMoveUp.Text = "<Up>";
            // 
            // mnuMoveDown
            // 
            this.mnuMoveDown.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuMoveDown.Icon")));
            this.mnuMoveDown.Key = "mnuMoveDown";
            this.mnuMoveDown.Name = "mnuMoveDown";
            this.mnuMoveDown.Text = "<Down>";
            // 
            // cmCategories
            // 
            this.cmCategories.CommandManager = this.uiCmdMgr;
            this.cmCategories.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuAddCategory1,
            this.mnuDeleteCategory1,
            this.mnuRenameCategory1,
            this.mnuModifyCategory1,
            this.Separator1,
            this.mnuRemoveFromCategory1,
            this.Separator2,
            this.mnuMoveUp1,
            this.mnuMoveDown1,
            this.Separator3,
            this.mnuResetDefaultCategories1});
            this.cmCategories.Key = "cmCategories";
            // 
            // mnuAddCategory1
            // 
            this.mnuAddCategory1.Key = "mnuAddCategory";
            this.mnuAddCategory1.Name = "mnuAddCategory1";
            // 
            // mnuDeleteCategory1
            // 
            this.mnuDeleteCategory1.Key = "mnuDeleteCategory";
            this.mnuDeleteCategory1.Name = "mnuDeleteCategory1";
            // 
            // mnuRenameCategory1
            // 
            this.mnuRenameCategory1.Key = "mnuRenameCategory";
            this.mnuRenameCategory1.Name = "mnuRenameCategory1";
            // 
            // mnuModifyCategory1
            // 
            this.mnuModifyCategory1.Key = "mnuModifyCategory";
            this.mnuModifyCategory1.Name = "mnuModifyCategory1";
            // 
            // Separator1
            // 
            this.Separator1.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator1.Key = "Separator";
            this.Separator1.Name = "Separator1";
            // 
            // mnuRemoveFromCategory1
            // 
            this.mnuRemoveFromCategory1.Key = "mnuRemoveFromCategory";
            this.mnuRemoveFromCategory1.Name = "mnuRemoveFromCategory1";
            // 
            // Separator2
            // 
            this.Separator2.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator2.Key = "Separator";
            this.Separator2.Name = "Separator2";
            // 
            // mnuMoveUp1
            // 
            this.mnuMoveUp1.Key = "mnuMoveUp";
            this.mnuMoveUp1.Name = "mnuMoveUp1";
            // 
            // mnuMoveDown1
            // 
            this.mnuMoveDown1.Key = "mnuMoveDown";
            this.mnuMoveDown1.Name = "mnuMoveDown1";
            // 
            // Separator3
            // 
            this.Separator3.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator3.Key = "Separator";
            this.Separator3.Name = "Separator3";
            // 
            // mnuResetDefaultCategories1
            // 
            this.mnuResetDefaultCategories1.Key = "mnuResetDefaultCategories";
            this.mnuResetDefaultCategories1.Name = "mnuResetDefaultCategories1";
            // 
            // LeftRebar1
            // 
            this.LeftRebar1.CommandManager = this.uiCmdMgr;
            this.LeftRebar1.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftRebar1.Location = new System.Drawing.Point(0, 0);
            this.LeftRebar1.Name = "LeftRebar1";
            this.LeftRebar1.Size = new System.Drawing.Size(0, 0);
            this.LeftRebar1.TabIndex = 0;
            // 
            // RightRebar1
            // 
            this.RightRebar1.CommandManager = this.uiCmdMgr;
            this.RightRebar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.RightRebar1.Location = new System.Drawing.Point(0, 0);
            this.RightRebar1.Name = "RightRebar1";
            this.RightRebar1.Size = new System.Drawing.Size(0, 0);
            this.RightRebar1.TabIndex = 0;
            // 
            // TopRebar1
            // 
            this.TopRebar1.CommandManager = this.uiCmdMgr;
            this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopRebar1.Location = new System.Drawing.Point(0, 0);
            this.TopRebar1.Name = "TopRebar1";
            this.TopRebar1.Size = new System.Drawing.Size(711, 0);
            this.TopRebar1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(240, 328);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(336, 40);
            this.groupBox1.TabIndex = 23;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // frmPreferences
            // 
            this.ClientSize = new System.Drawing.Size(711, 515);
            this.Controls.Add(this.uiBackTab);
            this.Controls.Add(this.uiBackground);
            this.Controls.Add(this.TopRebar1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmPreferences";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "<ScenarioDesigner.Preferences.Title>";
            this.Controls.SetChildIndex(this.TopRebar1, 0);
            this.Controls.SetChildIndex(this.uiBackground, 0);
            this.Controls.SetChildIndex(this.uiBackTab, 0);
            this.Controls.SetChildIndex(this.btnAccept, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.uiBackground)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiBackTab)).EndInit();
            this.uiBackTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiTabPreferences)).EndInit();
            this.uiTabPreferences.ResumeLayout(false);
            this.uiTabCategories.ResumeLayout(false);
            this.uiTabCategories.PerformLayout();
            this.uiTabDisplay.ResumeLayout(false);
            this.gbxAddFlow.ResumeLayout(false);
            this.gbxAddFlow.PerformLayout();
            this.gbxGeneral.ResumeLayout(false);
            this.gbxGeneral.PerformLayout();
            this.uiTabCommunication.ResumeLayout(false);
            this.uiTabCommunication.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).EndInit();
            this.gbxCommunicationParams.ResumeLayout(false);
            this.gbxCommunicationParams.PerformLayout();
            this.uiTabAdvanced.ResumeLayout(false);
            this.gbxAdvanced.ResumeLayout(false);
            this.gbxAdvanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelMgr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCmdMgr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmUnaffected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmCategories)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Ajoute une nouvelle rubrique dans la liste dans la vue prfrence "Rubriques". 
        /// </summary>
        private void AddCategory()
        {
            // The editor dialog returns its result in ResultCategory. Nothing in the tree changes
            // unless the user confirms with OK.
            frmCategoryEditor form = new frmCategoryEditor();
            form.Font = prefs.GetFont();

            DialogResult rslt = form.ShowDialog();
            if (rslt == DialogResult.OK)
            {
                // The new category goes to the end of the root level. Its icon index is shifted by
                // ilOffset, the same way as in LoadCategories.
                TreeNode newNode = new TreeNode(form.ResultCategory.Name, form.ResultCategory.IconIndex + ilOffset, form.ResultCategory.IconIndex + ilOffset);
                tvCategories.Nodes.Add(newNode);
                // The ID is the node's position at creation time. SavePreferences recomputes the
                // IDs from the tree order anyway.
                form.ResultCategory.ID = newNode.Index;
                newNode.Tag = form.ResultCategory;
                newNode.EnsureVisible();
                tvCategories.SelectedNode = newNode;
                // Selecting the new node fires AfterSelect, which refreshes the menu states for a
                // category node.
                categoriesChanged = true;
            }
        }

        /// <summary>
        /// Modifie une rubrique dans la liste dans la vue prfrence "Rubriques". 
        /// </summary>
        private void ModifyCategory()
        {
            if (tvCategories.SelectedNode == null && tvCategories.SelectedNode.Parent == null)
            {
                return;
            }

            // The category in the selected node's Tag is handed to the editor. On OK, the name,
            // both image indexes and the Tag are replaced from the editor's result.
            frmCategoryEditor form = new frmCategoryEditor((Category)tvCategories.SelectedNode.Tag);
            DialogResult rslt = form.ShowDialog();
            if (rslt == DialogResult.OK)
            {
                tvCategories.SelectedNode.Text = form.ResultCategory.Name;
                // The same ilOffset shift as in AddCategory. SelectedImageIndex is copied from it
                // so the icon stays the same while the node is selected.
                tvCategories.SelectedNode.ImageIndex = form.ResultCategory.IconIndex + ilOffset;
                tvCategories.SelectedNode.SelectedImageIndex = tvCategories.SelectedNode.ImageIndex;
                tvCategories.SelectedNode.Tag = form.ResultCategory;

                tvCategories.Refresh();
                categoriesChanged = true;
            }
        }

        /// <summary>
        /// Moves the dragged or selected list items into the tree relative to parentNode. A child
        /// target inserts them just before that entry inside its category; a category target puts
        /// them at the top of that category.
        /// </summary>
        private void AddUnaffectedWrappersToCategory(ListViewItem[] wrappersDrag, TreeNode parentNode)
        {
            foreach (ListViewItem wrapperItem in wrappersDrag)
            {
                CatalogEntry ce = (CatalogEntry)wrapperItem.Tag;
                if (ce != null)
                {
                    if (parentNode != null)
                    {
                        // For code 7 the key is "32x32.007", which matches the keys
                        // InitializeImageList copied from the catalog. A key that is not found
                        // gives -1.
                        int imgIndex = ilCommon.Images.IndexOfKey(string.Format("32x32.{0:000}", ce.Code));
                        TreeNode newNode = new TreeNode(ce.GetLocalizedTitle(), imgIndex, imgIndex);
                        newNode.Tag = ce;
                        // A child node as the target means the user pointed at an entry. Each new
                        // node is inserted at that entry's index, so several items keep their list
                        // order just above it.
                        if (parentNode.Parent != null)
                        {
                            parentNode.Parent.Nodes.Insert(parentNode.Index, newNode);
                        }
                        else
                        {
                            // When the target is a category, FirstNode.Index is 0 whenever a child
                            // exists, so every item goes to position 0. Dropping X then Y
                            // therefore shows Y above X.
                            int nodeIndex = 0;

                            if (parentNode.FirstNode != null)
                            {
                                nodeIndex = parentNode.FirstNode.Index;
                            }

                            parentNode.Nodes.Insert(nodeIndex, newNode);
                        }
                        newNode.EnsureVisible();
                    }

                    // The item leaves the unassigned list, because an entry belongs either to the
                    // list or to the tree.
                    lvWrappers.Items.Remove(wrapperItem);
                    categoriesChanged = true;
                }
            }
        }

        /// <summary>
        /// Permet de renommer une rubrique.
        /// </summary>
        private void BeginRenameCategory()
        {
            // Only root nodes, which are categories, can be renamed. BeforeLabelEdit enforces the
            // same rule for edits the user starts directly in the tree.
            if (tvCategories.SelectedNode != null && tvCategories.SelectedNode.Parent == null)
            {
                tvCategories.Focus();
                tvCategories.SelectedNode.BeginEdit();
            }
        }

        /// <summary>
        /// Vrifie les synthaxes des prfrences.
        /// </summary>
        private bool CheckPreferences()
        {
            // Checks run in a fixed order and stop at the first failure. On failure the matching
            // tab is brought to the front and the offending control gets focus, so only one
            // warning is shown per Accept.
            if (tvCategories.Nodes.Count <= 0)
            {
                MessageBox.Show(resMgr.GetRessource("ScenarioDesigner.Warning.CategoryRequiered"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                uiTabPreferences.SelectedTab = uiTabCategories;
                tvCategories.Focus();
                return false;
            }

            // An IP address is required. SavePreferences calls ToString on SelectedValue, which
            // this check keeps from being null.
            if (cbLocalIPs.SelectedItem == null || cbLocalIPs.Text == string.Empty)
            {
                MessageBox.Show(resMgr.GetRessource("ScenarioDesigner.Warning.MissingLocalIP"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                uiTabPreferences.SelectedTab = uiTabCommunication;
                cbLocalIPs.Focus();
                return false;
            }

            // The port edit box is limited to UInt16 values in InitializeComponent. This check
            // only rejects an empty box.
            if (txtSenderPort.Text.Equals(string.Empty))
            {
                MessageBox.Show(resMgr.GetRessource("ScenarioDesigner.Warning.MissingSenderPort"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                uiTabPreferences.SelectedTab = uiTabCommunication;
                txtSenderPort.Focus();
                return false;
            }

            // The sender port must differ from the one returned by
            // NetworkTools.GetPaseoComEnginePort. For example, if that call returns 9999, the
            // default of 9999 in the box is refused.
            if (Convert.ToInt32(txtSenderPort.Value) == NetworkTools.GetPaseoComEnginePort())
            {
                MessageBox.Show(resMgr.GetRessource("ScenarioDesigner.Warning.PortAlreadyUsed"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                uiTabPreferences.SelectedTab = uiTabCommunication;
                txtSenderPort.Focus();
                return false;
            }

            // All checks passed, so btnAccept_Click goes on to save and close.
            return true;
        }

        /// <summary>
        /// Contrle les menus.
        /// </summary>
        private void ControlMenuStates()
        {
            // The move commands depend only on whether some node is selected. Modify, delete and
            // rename depend on that node being a root, that is, a category.
            bool isCategory = false;
            if (tvCategories.SelectedNode != null)
            {
                this.mnuMoveDown.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                this.mnuMoveUp.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                isCategory = tvCategories.SelectedNode.Parent == null;
            }
            else
            {
                this.mnuMoveDown.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                this.mnuMoveUp.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                this.mnuRemoveFromCategory.Enabled = Janus.Windows.UI.InheritableBoolean.False;
            }

            // isCategory stays false when nothing is selected, so the three category commands are
            // disabled in that case as well.
            if (isCategory)
            {
                this.mnuModifyCategory.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                this.mnuDeleteCategory.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                this.mnuRenameCategory.Enabled = Janus.Windows.UI.InheritableBoolean.True;
            }
            else
            {
                this.mnuModifyCategory.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                this.mnuDeleteCategory.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                this.mnuRenameCategory.Enabled = Janus.Windows.UI.InheritableBoolean.False;
            }
        }

        /// <summary>
        /// Supprime une rubrique.
        /// </summary>
        private void DeleteCategory()
        {
            // Only a selected root node can be deleted. Entries inside a category are removed
            // through RemoveAffectedWrapper instead.
            TreeNode categoryNode = tvCategories.SelectedNode;
            if (categoryNode == null || categoryNode.Parent != null)
            {
                return;
            }

            // The confirmation text is a format string that takes the category's name. Any answer
            // other than Yes leaves the tree untouched.
            DialogResult rslt = MessageBox.Show(string.Format(resMgr.GetRessource("ScenarioDesigner.Messages.DeleteCategory"), categoryNode.Text), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            switch (rslt)
            {
                case DialogResult.Yes:
                    // The children are copied into an array before the loop. Removing nodes while
                    // enumerating the live Nodes collection would change it during the loop.
                    TreeNode[] nodes = new TreeNode[categoryNode.Nodes.Count];
                    categoryNode.Nodes.CopyTo(nodes, 0);

                    foreach (TreeNode itemNode in nodes)
                    {
                        CatalogEntry ce = (CatalogEntry)itemNode.Tag;
                        if (ce != null)
                        {
                            // Each child's CatalogEntry goes back into the unassigned list with
                            // its catalog image. Example: code 12 looks up key "32x32.012".
                            int imgIndex = ilCommon.Images.IndexOfKey(string.Format("32x32.{0:000}", ce.Code));
                            ListViewItem newItem = new ListViewItem(ce.GetLocalizedTitle(), imgIndex);
                            newItem.Tag = ce;
                            lvWrappers.Items.Add(newItem);
                            newItem.EnsureVisible();
                            tvCategories.Nodes.Remove(itemNode);
                        }
                    }

                    // The category node is removed only after its entries have been moved to the
                    // list, so no catalog entry drops out of both views.
                    tvCategories.Nodes.Remove(categoryNode);
                    categoriesChanged = true;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Initialise la liste des images.
        /// </summary>
        private void InitializeImageList()
        {
            ImageList il = null;
            System.Collections.Specialized.StringEnumerator e = null;

            // The list is rebuilt from scratch. Catalog images come first and category icons after
            // them; ilOffset depends on this order.
            ilCommon.Images.Clear();

            // Each image is copied with its key. LoadCategories and the add and remove helpers
            // find catalog images by key later on.
            CatalogManager cMgr = new CatalogManager();
            il = cMgr.GetSmallImages();
            e = il.Images.Keys.GetEnumerator();

            while (e.MoveNext())
            {
                ilCommon.Images.Add(e.Current, il.Images[e.Current]);
            }

            // Computed after the catalog images and before the category icons are added, so it
            // marks the boundary between the two groups.
            this.ilOffset = ilCommon.Images.Count - 1;

            // Category icons are loaded at size 32 from the categories image resource embedded in
            // this assembly.
            ResourceManager rm = new ResourceManager("Mitanor.MelnoRen.Resources.CategoriesImages", Assembly.GetExecutingAssembly());
            il = IconsToolbox.LoadIcones(rm, 32);
            e = il.Images.Keys.GetEnumerator();

            while (e.MoveNext())
            {
                ilCommon.Images.Add(e.Current, il.Images[e.Current]);
            }

            // The tree shares the list with lvWrappers, so one key or index refers to the same
            // image in both controls.
            tvCategories.ImageList = ilCommon;
        }

        /// <summary>
        /// Affecte les textes en fonction de la langue.
        /// </summary>
        private void InitializeText()
        {
            // Replaces the placeholder texts set in InitializeComponent with localized strings
            // from resMgr.
            this.Text = resMgr.GetRessource("ScenarioDesigner.Preferences.Title");
            mnuAddCategory.Text = resMgr.GetRessource("ScenarioDesigner.Categories.Add");
            mnuAddToCategory.Text = resMgr.GetRessource("ScenarioDesigner.Add");
            mnuModifyCategory.Text = resMgr.GetRessource("ScenarioDesigner.Categories.Modify");
            mnuDeleteCategory.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Delete");
            mnuMoveDown.Text = resMgr.GetRessource("ScenarioDesigner.Down");
            mnuMoveUp.Text = resMgr.GetRessource("ScenarioDesigner.Up");
            mnuRemoveFromCategory.Text = resMgr.GetRessource("ScenarioDesigner.Remove");
            mnuRenameCategory.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Rename");
            mnuResetDefaultCategories.Text = resMgr.GetRessource("ScenarioDesigner.Preferences.ResetDefaultCategories");

            btnDefault.Text = resMgr.GetRessource("ScenarioDesigner.Default");
            lblWrappersView.Text = resMgr.GetRessource("ScenarioDesigner.Preferences.WrappersView");
            // The "&" marks a menu mnemonic in the shared resource. It is stripped so the tab
            // caption does not show it.
            uiTabDisplay.Text = resMgr.GetRessource("ScenarioDesigner.Menus.View").Replace("&", "");
            gbxGeneral.Text = resMgr.GetRessource("ScenarioDesigner.Info.General");

            gbxAddFlow.Text = resMgr.GetRessource("ScenarioDesigner.Preferences.AddFlow");
            lblMasterViewBackColor.Text = resMgr.GetRessource("ScenarioDesigner.MasterView.BackColor");
            lblLoopFlowBackColor.Text = resMgr.GetRessource("ScenarioDesigner.DetailsView.BackColor");
            lblLinkStyle.Text = resMgr.GetRessource("ScenarioDesigner.Preferences.LinkStyle");
            lblTextSize.Text = resMgr.GetRessource("ScenarioDesigner.TextSize");
            lblZoomLevel.Text = resMgr.GetRessource("ScenarioDesigner.DefaultZoomLevel");
            lblGridStyle.Text = resMgr.GetRessource("ScenarioDesigner.GridStyle");
            this.chkShowGrid.Text = resMgr.GetRessource("ScenarioDesigner.ShowGrid");
            this.lblPreviewTextSize.Text = resMgr.GetRessource("ScenarioDesigner.Preferences.PreviewTextSize");

            // Background Colors
            ucbLoopFlowBackColor.ColorPicker.AutomaticButtonText = resMgr.GetRessource("ScenarioDesigner.Info.Automatic");
            // The "more colors" button is hidden, so the color pickers offer only their built-in
            // palette and the automatic entry.
            ucbLoopFlowBackColor.ColorPicker.ShowMoreColorsButton = false;
            ucbMasterViewBackColor.ColorPicker.AutomaticButtonText = resMgr.GetRessource("ScenarioDesigner.Info.Automatic");
            ucbMasterViewBackColor.ColorPicker.ShowMoreColorsButton = false;


            chName.Text = resMgr.GetRessource("ScenarioDesigner.Preferences.Wrapper.Name");

            uiTabCategories.Text = resMgr.GetRessource("ScenarioDesigner.Categories");
            lblAvailableWrappers.Text = resMgr.GetRessource("ScenarioDesigner.AvailableWrappers");
            lblCategories.Text = resMgr.GetRessource("ScenarioDesigner.Categories");

            uiTabCommunication.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Communication");
            gbxCommunicationParams.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Communication.Parameters");
            lblSender.Text = resMgr.GetRessource("ScenarioDesigner.Info.Sender");
            lblSenderPort.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Communication.Port");
            lblWarning.Text = resMgr.GetRessource("ScenarioDesigner.Preferences.Warning");

            uiTabAdvanced.Text = resMgr.GetRessource("ScenarioDesigner.Info.Advanced");
            gbxAdvanced.Text = resMgr.GetRessource("ScenarioDesigner.Info.AdvancedParameters");
            lblExecutionBackupFileNumber.Text = resMgr.GetRessource("ScenarioDesigner.Preferences.ExecutionBackupFileNumber");
            // The stop-message label is built from a format string that takes the localized name
            // of the stop-message option.
            this.lblStopMessages.Text = string.Format(resMgr.GetRessource("ScenarioDesigner.Preferences.StopMessages"), resMgr.GetRessource("Controls.StopMessage"));
            this.tvResetCustomMessagesBoxes.Nodes["nodEnableForbiddenCharactersMessage"].Text = resMgr.GetRessource("ScenarioDesigner.Preferences.EnableForbiddenCharactersMessage");
            btnResetCustomMessageBox.Text = resMgr.GetRessource("ScenarioDesigner.Preferences.Reset");
            // The explanation quotes the reset button's own caption, which is why that caption is
            // set on the line just above.
            string strMsg = string.Format(resMgr.GetRessource("ScenarioDesigner.Preferences.ResetStopMessages"), btnResetCustomMessageBox.Text, resMgr.GetRessource("Controls.StopMessage"));
            this.lblResetAllCustomMessageBox.Text = strMsg;
            this.lblResetAllCustomMessageBox.BorderStyle = System.Windows.Forms.BorderStyle.None;

            this.btnRenewCatalogsImages.Text = resMgr.GetRessource("ScenarioDesigner.Preferences.Reset");
            this.lblResetCatalogsImages.Text = string.Format(resMgr.GetRessource("ScenarioDesigner.Preferences.ResetCatalogsImages"), this.btnRenewCatalogsImages.Text);
            this.lblResetCatalogsImages.BorderStyle = System.Windows.Forms.BorderStyle.None;
            // The catalog-image reset label and button are hidden here, so their Click handler
            // cannot be reached from the dialog as built.
            this.lblResetCatalogsImages.Visible = false;
            this.btnRenewCatalogsImages.Visible = false;
        }

        /// <summary>
        /// Charge les catgories.
        /// </summary>
        private void LoadCategories()
        {
            // With no preferences there is nothing to build, and the tree and list keep their
            // current content.
            if (prefs == null)
            {
                return;
            }

            // Collects every catalog code placed in some category. The second loop uses it to keep
            // those entries out of the unassigned list.
            Hashtable catalogCodes = new Hashtable();

            tvCategories.Nodes.Clear();
            lvWrappers.Items.Clear();

            foreach (Category cat in prefs.Categories)
            {
                // Each category becomes a root node with its Category in the Tag. Its icon is
                // shifted by ilOffset, which SavePreferences undoes when it reads the index back.
                TreeNode catNode = new TreeNode(cat.Name, cat.IconIndex + ilOffset, cat.IconIndex + ilOffset);
                catNode.Tag = cat;

                foreach (int code in cat.Codes)
                {
                    // Codes that the catalog no longer knows give null and are skipped. They
                    // silently drop out of the category on the next save.
                    CatalogEntry ce = Program.WrappersManager.CatalogManager[code];
                    if (ce != null)
                    {
                        // With 32 as the size and code 5, the format "{0}x{0}.{1:000}" gives
                        // "32x32.005". A code of 1234 gives "32x32.1234".
                        string imgKey = string.Format("{0}x{0}.{1:000}", 32, code);
                        TreeNode wrapNode = new TreeNode(ce.GetLocalizedTitle());

                        wrapNode.ImageKey = imgKey;
                        wrapNode.SelectedImageKey = imgKey;

                        wrapNode.Tag = ce;
                        catNode.Nodes.Add(wrapNode);
                        // The same code may sit in several categories. The check stops
                        // Hashtable.Add from throwing on a duplicate key, while every category
                        // still shows the entry.
                        if (!catalogCodes.ContainsKey(code))
                        {
                            catalogCodes.Add(code, code);
                        }
                    }
                }

                tvCategories.Nodes.Add(catNode);
            }

            // Every catalog entry that no category claimed goes into the list. lvWrappers sorts
            // ascending, so the titles appear in alphabetical order.
            foreach (CatalogEntry ce in Program.WrappersManager.CatalogManager.Catalog.Values)
            {
                int code = ce.Code;
                if (!catalogCodes.ContainsKey(code))
                {
                    ListViewItem wrapItem = new ListViewItem(ce.GetLocalizedTitle());
                    wrapItem.ImageKey = string.Format("{0}x{0}.{1:000}", 32, code);

                    wrapItem.Tag = ce;
                    lvWrappers.Items.Add(wrapItem);
                }
            }
        }

        /// <summary>
        /// Dplace l'lment parmi les rubriques.
        /// </summary>
        private void MoveAffectedWrapper(TreeNode wrapperNode, TreeNode destinationNode, bool down)
        {
            // Moves a tree node by inserting a clone at the new place and then removing the
            // original. Entries move within or between categories; categories move among the root
            // nodes. 'down' chooses to insert after or before the destination.
            if (wrapperNode != null && destinationNode != null)
            {
                // Clone copies the node's subtree and Tag, so a moved category keeps its entries.
                TreeNode newNode = (TreeNode)wrapperNode.Clone();
                if (wrapperNode.Parent != null)
                {
                    // An entry dropped on another entry goes into that entry's category, next to
                    // it. Example: in A(0), B(1), C(2), moving A down onto B inserts the clone at
                    // 2, giving A, B, A', C. Removing A then leaves B, A', C.
                    if (destinationNode.Parent != null)
                    {
                        try
                        {
                            // Any exception thrown by the insert is caught and ignored here.
                            int nodeIndex = destinationNode.Index;
                            if (down)
                            {
                                nodeIndex++;
                            }

                            destinationNode.Parent.Nodes.Insert(nodeIndex, newNode);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        // An entry that lands on a category is appended after that category's last
                        // child. With 'down' and existing children it goes to the top instead.
                        // This is how MoveDown carries the last entry of one category to the top
                        // of the next one.
                        int nodeIndex = 0;
                        if (destinationNode.LastNode != null)
                        {
                            nodeIndex = destinationNode.LastNode.Index + 1;
                        }

                        // MoveUp passes down = false, so an entry moved up out of its category is
                        // appended at the bottom of the previous one.
                        if (down && destinationNode.FirstNode != null)
                        {
                            nodeIndex = destinationNode.FirstNode.Index;
                        }

                        destinationNode.Nodes.Insert(nodeIndex, newNode);
                    }
                }
                else
                {
                    // A category moves among the root nodes: before the destination when moving
                    // up, after it when moving down. The original is removed afterwards, so the
                    // pair effectively swaps places.
                    int nodeIndex = destinationNode.Index;
                    if (down)
                    {
                        nodeIndex++;
                    }

                    tvCategories.Nodes.Insert(nodeIndex, newNode);
                    // The clone starts out with its own expansion state, so the original's
                    // expanded or collapsed state is copied onto it.
                    if (wrapperNode.IsExpanded)
                    {
                        newNode.Expand();
                    }
                    else
                    {
                        newNode.Collapse();
                    }
                }

                newNode.EnsureVisible();
                // Removing the original after the insert shifts the indexes, which is what turns
                // the insert positions above into a swap. The clone is then selected so that
                // repeated moves keep acting on the same item.
                tvCategories.Nodes.Remove(wrapperNode);
                tvCategories.SelectedNode = newNode;
                categoriesChanged = true;
            }
        }

        /// <summary>
        /// Dplace l'lment en bas.
        /// </summary>
        private void MoveDown()
        {
            if (tvCategories.SelectedNode != null)
            {
                // The destination is the next sibling. For the last entry of a category it falls
                // back to the next category, so entries can move across categories.
                TreeNode nextCategory = tvCategories.SelectedNode.NextNode;
                // A root node with no next sibling gets no destination, so the last category does
                // not move.
                if (nextCategory == null && tvCategories.SelectedNode.Parent != null)
                {
                    nextCategory = tvCategories.SelectedNode.Parent.NextNode;
                }

                if (nextCategory != null)
                {
                    MoveAffectedWrapper(tvCategories.SelectedNode, nextCategory, true);
                }
            }
        }

        /// <summary>
        /// Copie l'lment vers les rubriques.
        /// </summary>
        private void MoveToCategories()
        {
            if (lvWrappers.SelectedItems.Count > 0 && tvCategories.SelectedNode != null)
            {
                // SelectedItems is copied into an array first, because
                // AddUnaffectedWrappersToCategory removes items from the list while it walks them.
                ListViewItem[] lvi = new ListViewItem[lvWrappers.SelectedItems.Count];

                for (int i = 0; i < lvWrappers.SelectedItems.Count; i++)
                {
                    lvi[i] = lvWrappers.SelectedItems[i];
                }

                AddUnaffectedWrappersToCategory(lvi, tvCategories.SelectedNode);
            }
        }

        /// <summary>
        /// Copie l'lment vers les lments non classs.
        /// </summary>
        private void MoveToUnaffected()
        {
            if (tvCategories.SelectedNode != null)
            {
                // The first selected list item, if there is one, is used as the point after which
                // the returned entries are inserted.
                ListViewItem targetItem = null;
                if (lvWrappers.SelectedItems.Count > 0)
                {
                    targetItem = lvWrappers.SelectedItems[0];
                }

                RemoveAffectedWrapper(tvCategories.SelectedNode, targetItem);
            }
        }

        /// <summary>
        /// Dplace l'lment en haut.
        /// </summary>
        private void MoveUp()
        {
            if (tvCategories.SelectedNode != null)
            {
                TreeNode prevCat = tvCategories.SelectedNode.PrevNode;
                // Mirrors MoveDown. The first entry of a category falls back to the previous
                // category; the first category does not move.
                if (prevCat == null && tvCategories.SelectedNode.Parent != null)
                {
                    prevCat = tvCategories.SelectedNode.Parent.PrevNode;
                }

                if (prevCat != null)
                {
                    MoveAffectedWrapper(tvCategories.SelectedNode, prevCat, false);
                }
            }
        }

        /// <summary>
        /// Charges les combos.
        /// </summary>
        private void PopulateCombos()
        {
            // Each combo holds enum values as item values and localized text as captions. The
            // link-style combo uses the enum names directly. SavePreferences casts SelectedValue
            // back to the enum types.
            this.cbWrappersView.Items.Clear();
            WrappersBarView[] wrappersBarViews = (WrappersBarView[])Enum.GetValues(typeof(WrappersBarView));
            foreach (WrappersBarView wbv in wrappersBarViews)
            {
                this.cbWrappersView.Items.Add(new Janus.Windows.EditControls.UIComboBoxItem(this.resMgr.GetRessource("ScenarioDesigner.Preferences.WrappersBarView." + wbv.ToString()), wbv));
            }

            this.cbTextSize.Items.Clear();
            TextSize[] textSizes = (TextSize[])Enum.GetValues(typeof(TextSize));
            foreach (TextSize ts in textSizes)
            {
                this.cbTextSize.Items.Add(new Janus.Windows.EditControls.UIComboBoxItem(this.resMgr.GetRessource("ScenarioDesigner.TextSize." + ts.ToString()), ts));
            }

            this.cbGridStyle.Items.Clear();
            Lassalle.Flow.GridStyle[] gridStyles = (Lassalle.Flow.GridStyle[])Enum.GetValues(typeof(Lassalle.Flow.GridStyle));
            foreach (Lassalle.Flow.GridStyle gs in gridStyles)
            {
                this.cbGridStyle.Items.Add(new Janus.Windows.EditControls.UIComboBoxItem(this.resMgr.GetRessource("ScenarioDesigner.GridStyle." + gs.ToString()), gs));
            }

            this.cbLocalIPs.Items.Clear();
            // The combo is filled with the local IP addresses returned by
            // NetworkTools.GetIPAdressList. Each address string serves as both caption and value.
            ArrayList addrList = NetworkTools.GetIPAdressList();
            foreach (string ip in addrList)
            {
                this.cbLocalIPs.Items.Add(ip, ip);
            }

            this.cbLinkStyle.Items.Clear();
            LinkGraphicalType[] lt = (LinkGraphicalType[])Enum.GetValues(typeof(LinkGraphicalType));
            foreach (LinkGraphicalType link in lt)
            {
                // Link styles take their caption from the enum name instead of a resource string.
                this.cbLinkStyle.Items.Add(new Janus.Windows.EditControls.UIComboBoxItem(link.ToString(), link));
            }
        }

        /// <summary>
        /// Retire l'lement des rubriques.
        /// </summary>
        private void RemoveAffectedWrapper(TreeNode wrapperNode, ListViewItem pointedItem)
        {
            if (wrapperNode != null)
            {
                // Gathers the entries to send back to the list. A child node contributes only
                // itself; a category contributes all of its children.
                ArrayList nodes = new ArrayList();
                bool remove = false;

                if (wrapperNode.Parent != null)
                {
                    nodes.Add(wrapperNode);
                }
                else
                {
                    // For a category, Yes also deletes the category, No empties it but keeps it,
                    // and Cancel aborts. The default button is the second one, No.
                    DialogResult rslt = MessageBox.Show(string.Format(resMgr.GetRessource("ScenarioDesigner.Messages.RemoveCategory"), wrapperNode.Text), Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    switch (rslt)
                    {
                        case DialogResult.Yes:
                            remove = true;
                            break;
                        case DialogResult.No:
                            remove = false;
                            break;
                        case DialogResult.Cancel:
                            return;
                    }

                    // The children are collected into the ArrayList before any removal, so taking
                    // them out of the tree later does not disturb this enumeration.
                    foreach (TreeNode tn in wrapperNode.Nodes)
                    {
                        nodes.Add(tn);
                    }
                }

                // The flag is only ever raised here, never cleared. An empty category kept with No
                // leaves it as it was.
                categoriesChanged |= (nodes.Count > 0 || remove);

                foreach (TreeNode tn in nodes)
                {
                    CatalogEntry ce = (CatalogEntry)tn.Tag;
                    if (ce != null)
                    {
                        int imgIndex = ilCommon.Images.IndexOfKey(string.Format("32x32.{0:000}", ce.Code));
                        ListViewItem newItem = new ListViewItem(ce.GetLocalizedTitle(), imgIndex);
                        newItem.Tag = ce;
                        // Each entry is inserted just after the list item that was pointed at, or
                        // appended when there is none. Because lvWrappers sorts ascending, the
                        // titles end up in alphabetical order either way.
                        if (pointedItem != null)
                        {
                            lvWrappers.Items.Insert(pointedItem.Index + 1, newItem);
                        }
                        else
                        {
                            lvWrappers.Items.Add(newItem);
                        }
     
                        tvCategories.Nodes.Remove(tn);
                    }
                }

                // The category node is removed only on Yes, after its entries have already moved
                // back to the list.
                if (remove)
                {
                    tvCategories.Nodes.Remove(wrapperNode);
                }
            }
        }

        /// <summary>
        /// Ajoute une couleur au controle de slection de couleur.
        /// </summary>
        private void AddColorEntry(Janus.Windows.EditControls.UIColorEntry ce, params Janus.Windows.EditControls.UIColorEntryCollection[] cec)
        {
            // An entry already present is removed and a fresh copy with the same color and name is
            // added, so each collection ends with exactly one such entry, placed last.
            foreach (Janus.Windows.EditControls.UIColorEntryCollection k in cec)
            {
                if (k.Contains(ce))
                {
                    k.Remove(ce);
                }

                k.Add(new Janus.Windows.EditControls.UIColorEntry(ce.Color, ce.ColorName));
            }
        }

        /// <summary>
        /// Sauvegarde les prfrences en mmoire.
        /// </summary>
        private void SavePreferences()
        {
            // Every cast below assumes its combo has a selected item; a combo with no selection
            // yields a null SelectedValue.
            if (this.prefs.WrappersBarView != (WrappersBarView)this.cbWrappersView.SelectedValue)
            {
                this.prefs.WrappersBarView = (WrappersBarView)this.cbWrappersView.SelectedValue;
            }

            prefs.AddFlowBackColor = ucbMasterViewBackColor.SelectedColor;
            prefs.LoopFlowBackColor = ucbLoopFlowBackColor.SelectedColor;
            prefs.TextSize = (TextSize)cbTextSize.SelectedValue;
            prefs.ZoomLevel = (int)cbZoomLevels.SelectedValue;
            prefs.AddFlowGridStyle = (AddFlowGridStyle)cbGridStyle.SelectedValue;
            prefs.AddFlowShowGrid = chkShowGrid.Checked;
            prefs.LinkGraphicalType = (LinkGraphicalType)cbLinkStyle.SelectedValue;

            // The old IP and port are compared before prefs is overwritten. Moving the assignments
            // above this test would leave the flag false.
            if (prefs.LocalIP != cbLocalIPs.SelectedValue.ToString() || prefs.LocalPort != Convert.ToInt32(txtSenderPort.Value))
            {
                communicationParametersChanged = true;
            }

            prefs.LocalIP = cbLocalIPs.SelectedValue.ToString();
            prefs.LocalPort = Convert.ToInt32(txtSenderPort.Value);

            // The category list is rebuilt entirely from the tree. Tree order gives the IDs, and
            // ilOffset is subtracted to turn image indexes back into icon indexes: image 40 with
            // an offset of 39 is stored as IconIndex 1.
            prefs.Categories.Clear();
            foreach (TreeNode n in tvCategories.Nodes)
            {
                // The category's name comes from the node text, so renames made in the tree are
                // kept even though the Category object in the Tag is replaced.
                Category c = new Category(n.Index, n.ImageIndex - ilOffset, n.Text);

                foreach (TreeNode n2 in n.Nodes)
                {
                    CatalogEntry ce = (CatalogEntry)n2.Tag;
                    c.Codes.Add(ce.Code);
                }

                prefs.Categories.Add(c);
            }

            prefs.ExecutionBackupFileNumber = this.iudExecutionBackupFileNumber.Value;
            // A checked node means the message is enabled, so the stored "stop" flag is its
            // inverse. btnResetCustomMessageBox_Click checks every node, which re-enables all of
            // them.
            prefs.StopForbiddenCharactersMessage = !this.tvResetCustomMessagesBoxes.Nodes["nodEnableForbiddenCharactersMessage"].Checked;

        }

        /// <summary>
        /// Met jour les messages d'alerte
        /// </summary>
        private void UpdateWarning()
        {
            // A warning icon and label appear only when the chosen address is the loopback address
            // 127.0.0.1. Both combo events call this method.
            if (this.cbLocalIPs.Text == "127.0.0.1")
            {
                pbWarning.Visible = true;
                lblWarning.Visible = true;
            }
            else
            {
                pbWarning.Visible = false;
                lblWarning.Visible = false;
            }
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container holds the components created with it in InitializeComponent, such as
            // the image list, tooltip, panel manager and command manager.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Evnements
        #region btnAccept

        /// <summary>
        /// Appel  la fermeture puis valide la fentre d'option.
        /// </summary>
        public override void btnAccept_Click(object sender, EventArgs e)
        {
            // Nothing is saved and the dialog stays open when validation fails. On success the
            // clone is updated before DialogResult is set, so the caller sees saved values.
            if (CheckPreferences())
            {
                SavePreferences();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        #endregion

        #region btnAdd

        /// <summary>
        /// Copie l'lment vers la liste des lments placs dans les diffrentes rubriques.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            MoveToCategories();
        }

        #endregion

        #region btnAdd_MouseHover

        /// <summary>
        /// Affiche l'information de la fonction
        /// </summary>
        private void btnAdd_MouseHover(object sender, EventArgs e)
        {
            toolTipPrefs.SetToolTip(btnAdd, resMgr.GetRessource("ScenarioDesigner.Add"));
        }

        #endregion

        #region btnDown

        /// <summary>
        /// Dplace l'lment selectionn de la liste des lments placs dans les diffrentes rubriques.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            MoveDown();
        }

        #endregion

        #region btnDown_MouseHover

        /// <summary>
        /// Affiche l'information de la fonction
        /// </summary>
        private void btnDown_MouseHover(object sender, EventArgs e)
        {
            toolTipPrefs.SetToolTip(this.btnDown, resMgr.GetRessource("ScenarioDesigner.Down"));
        }

        #endregion

        #region btnDefault

        /// <summary>
        /// Affecte les prfrences par dfauts.
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            // Resets the clone's preferences to their defaults and reloads the controls. The
            // category tree is not reloaded here; categories have their own reset command.
            this.prefs.SetDefaultPreferences();
            this.LoadPreferences();
        }

        #endregion

        #region btnRemove

        /// <summary>
        /// Supprime l'lment selectionn de la liste des lments placs dans les diffrentes rubriques.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            MoveToUnaffected();
        }

        #endregion

        #region btnRemove_MouseHover

        /// <summary>
        /// Affiche l'information de la fonction
        /// </summary>
        private void btnRemove_MouseHover(object sender, EventArgs e)
        {
            toolTipPrefs.SetToolTip(this.btnRemove, resMgr.GetRessource("ScenarioDesigner.Remove"));
        }

        #endregion

        #region btnResetCustomMessageBox

        /// <summary>
        /// Rinitialise tous les messages personalis.
        /// </summary>
        private void btnResetCustomMessageBox_Click(object sender, EventArgs e)
        {
            // Only checks the nodes. The change takes effect through SavePreferences when Accept
            // is clicked.
            foreach (TreeNode node in this.tvResetCustomMessagesBoxes.Nodes)
            {
                node.Checked = true;
            }
        }

        #endregion

        #region btnRenewCatalogsImages

        private void btnRenewCatalogsImages_Click(object sender, EventArgs e)
        {
            // The wait cursor covers both the image renewal and the regeneration of the catalog
            // files. The message returned by generation is shown afterwards.
            this.Cursor = Cursors.WaitCursor;
            Program.WrappersManager.CatalogManager.RenewAllImages();
            string strMsg = Program.WrappersManager.CatalogManager.GenerateCatalogFiles(Program.WrappersManager.CatalogManager.CatalogPath);
            this.Cursor = Cursors.Default;
            MessageBox.Show(strMsg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            // The button is disabled after one run, so the work can only be started once per
            // opening of the dialog.
            this.btnRenewCatalogsImages.Enabled = false;
        }

        #endregion

        #region btnUp

        /// <summary>
        /// Dplace l'lment selectionn de la liste des lments placs dans les diffrentes rubriques.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            MoveUp();
        }

        #endregion

        #region btnUp_MouseHover

        /// <summary>
        /// Affiche l'information de la fonction
        /// </summary>
        private void btnUp_MouseHover(object sender, EventArgs e)
        {
            toolTipPrefs.SetToolTip(this.btnUp, resMgr.GetRessource("ScenarioDesigner.Up"));
        }

        #endregion

        #region cbLocalIPs_SelectedIndexChanged

        /// <summary>
        /// Met jour les messages d'alerte
        /// </summary>
        /// <param name="sender">Le cb.</param>
        /// <param name="e">Pas utilis.</param>
        private void cbLocalIPs_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateWarning();
        }

        #endregion

        #region cbLocalIPs_SelectedValueChanged

        /// <summary>
        /// Met jour les messages d'alerte
        /// </summary>
        private void cbLocalIPs_SelectedValueChanged(object sender, EventArgs e)
        {
            this.UpdateWarning();
        }

        #endregion

        #region cbTextSize_SelectedIndexChanged

        /// <summary>
        /// Pr-visualise la tailleq du texte paramtrer.
        /// </summary>
        private void cbTextSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A throwaway Preferences computes the font for the chosen size, so previewing never
            // alters the clone being edited.
            Preferences p = new Preferences();
            p.TextSize = (TextSize)cbTextSize.SelectedValue;
            lblPreviewTextSize.Font = p.GetFont();
            lblPreviewTextSize.Visible = true;
        }

        #endregion

        #region chkShowGrid_CheckedChanged
        /// <summary>
        /// Active le paramtre du style du grillage
        /// </summary>
        /// <param name="sender">Ckeckbox</param>
        /// <param name="e">Pas utilis</param>
        private void chkShowGrid_CheckedChanged(object sender, EventArgs e)
        {
            // The grid-style combo can only be changed while the grid is shown.
            this.cbGridStyle.Enabled = this.chkShowGrid.Checked;
        } 
        #endregion

        #region cmUnaffected_Popup

        /// <summary>
        /// Contrle les menus.
        /// </summary>
        private void cmUnaffected_Popup(object sender, EventArgs e)
        {
            // Adding to a category needs at least one selected list item. MoveToCategories also
            // needs a selected tree node.
            mnuAddToCategory.Enabled = ControlTools.ConvertToInheritableBoolean(lvWrappers.SelectedItems.Count > 0);
        }

        #endregion

        #region lvWrappers_DragEnter

        /// <summary>
        /// Contrle le dplacement de la liste des lments dans la liste des rubriques.
        /// </summary>
        private void lvWrappers_DragEnter(object sender, DragEventArgs e)
        {
            // Only a tree node can be dropped on the list. Dragging list items onto the list
            // itself leaves the effect unset, so no drop happens.
            TreeNode tn = (TreeNode)e.Data.GetData(typeof(TreeNode));
            if (tn != null)
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        #endregion

        #region lvWrappers_DragDrop

        /// <summary>
        /// Valide le dplacement de la liste des lments dans la liste des rubriques.
        /// </summary>
        private void lvWrappers_DragDrop(object sender, DragEventArgs e)
        {
            TreeNode tn = (TreeNode)e.Data.GetData(typeof(TreeNode));
            if (tn != null)
            {
                // The drop coordinates are in screen space and are converted to the list's client
                // space to find the item under the cursor.
                Point point = lvWrappers.PointToClient(new Point(e.X, e.Y));
                ListViewItem targetItem = lvWrappers.GetItemAt(point.X, point.Y);
                RemoveAffectedWrapper(tn, targetItem);
            }
        }

        #endregion

        #region lvWrappers_ItemDrag
        /// <summary>
        /// Active le dplacement d'un lment
        /// </summary>
        private void lvWrappers_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The whole selection travels as a ListViewItem[]. The tree's DragEnter and
                // DragDrop look for exactly that type.
                ListViewItem[] items = new ListViewItem[lvWrappers.SelectedItems.Count];
                for (int i = 0; i < lvWrappers.SelectedItems.Count; i++)
                {
                    items[i] = lvWrappers.SelectedItems[i];
                }

                DoDragDrop(items, DragDropEffects.Move);
            }
        }

        #endregion

        #region lvWrappers_KeyDown

        /// <summary>
        /// Initialise la slection sur tous les enregistrements reconnus
        /// </summary>
        private void lvWrappers_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+A selects every item in the unassigned list.
            if (e.Control && e.KeyCode == Keys.A)
            {
                foreach (ListViewItem li in lvWrappers.Items)
                {
                    li.Selected = true;
                }
            }
        }

        #endregion

        #region tvCategories_AfterLabelEdit

        /// <summary>
        /// Initialise le nouveau nom de la rubrique si niveau sup. 
        /// </summary>
        private void tvCategories_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Only category nodes carry a Category Tag. Label edits on entries are already
            // cancelled in BeforeLabelEdit.
            if (e.Node.Tag is Category)
            {
                Category c = (Category)e.Node.Tag;
                c.Name = e.Label;
                categoriesChanged = true;
            }
        }

        #endregion

        #region tvCategories_AfterSelect

        /// <summary>
        /// Contrle les menus.
        /// </summary>
        private void tvCategories_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Every change of selection refreshes the enabled state of the category commands.
            ControlMenuStates();
        }

        #endregion

        #region tvCategories_BeforeLabelEdit

        /// <summary>
        /// Dfinit si le renommmage peut se faire.
        /// </summary>
        private void tvCategories_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Entries take their titles from the catalog, so only root nodes, the categories, can
            // be renamed in place.
            if (e.Node.Parent != null)
            {
                e.CancelEdit = true;
                return;
            }
        }

        #endregion

        #region tvCategories_DragDrop

        /// <summary>
        /// Valide le dplacement de l'lment dans la liste des rubriques.
        /// </summary>
        private void tvCategories_DragDrop(object sender, DragEventArgs e)
        {
            // The screen coordinates are converted to find the tree node under the drop point.
            // targetNode is null when the drop falls on empty space.
            Point point = tvCategories.PointToClient(new Point(e.X, e.Y));
            TreeNode targetNode = tvCategories.GetNodeAt(point);

            // Unaffected wrappers
            ListViewItem[] lvis = (ListViewItem[])e.Data.GetData(typeof(ListViewItem[]));
            // A ListViewItem[] comes from the list and is placed relative to targetNode. A
            // TreeNode comes from inside the tree and is moved with down = true, which places it
            // after the target.
            if (lvis != null)
            {
                AddUnaffectedWrappersToCategory(lvis, targetNode);
                return;
            }

            // Affected wrapper
            TreeNode dragNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
            // MoveAffectedWrapper does nothing when either node is null, which covers a drop on
            // empty space.
            MoveAffectedWrapper(dragNode, targetNode, true);
        }

        #endregion

        #region tvCategories_DragEnter

        /// <summary>
        /// Contrle le dplacement d'un lment dans la liste des rubriques.
        /// </summary>
        private void tvCategories_DragEnter(object sender, DragEventArgs e)
        {
            // The move effect is allowed for both payloads: list items dragged from the list and
            // nodes dragged within the tree.
            ListViewItem[] lvis = (ListViewItem[])e.Data.GetData(typeof(ListViewItem[]));
            if (lvis != null)
            {
                e.Effect = DragDropEffects.Move;
                return;
            }

            TreeNode tn = (TreeNode)e.Data.GetData(typeof(TreeNode));
            if (tn != null)
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        #endregion

        #region tvCategories_ItemDrag

        /// <summary>
        /// Active le dplacement d'un lment
        /// </summary>
        private void tvCategories_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The tree node itself is the drag payload, which lvWrappers_DragDrop and
                // tvCategories_DragDrop read back as a TreeNode.
                TreeNode itemNode = (TreeNode)e.Item;
                DoDragDrop(itemNode, DragDropEffects.Move);
            }
        }

        #endregion

        #region tvCategories_KeyDown

        /// <summary>
        /// Appel les vnements correspondant  l'action de l'utilisateur sur le composant des catgories.
        /// </summary>
        private void tvCategories_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Insert:
                    AddCategory();
                    break;

                case Keys.F2:
                    BeginRenameCategory();
                    break;

                case Keys.Delete:
                    DeleteCategory();
                    break;

                // Plain arrow keys keep their normal navigation. Only Ctrl+Shift with an arrow
                // moves the selected node.
                case Keys.Up:
                    if (e.Control && e.Shift)
                    {
                        MoveUp();
                    }
                    break;

                case Keys.Down:
                    if (e.Control && e.Shift)
                    {
                        MoveDown();
                    }
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region tvCategories_MouseDown

        /// <summary>
        /// Appel le menu contextuel.
        /// </summary>
        private void tvCategories_MouseDown(object sender, MouseEventArgs e)
        {
            // A right-click first selects the node under the cursor, so the context menu acts on
            // that node and not on the earlier selection.
            if (e.Clicks == 1 && e.Button == MouseButtons.Right)
            {
                TreeNode tn = tvCategories.GetNodeAt(e.X, e.Y);
                if (tn != null)
                {
                    tvCategories.SelectedNode = tn;
                }

                // Menu states are refreshed before showing the menu, because clicking empty space
                // leaves the previous selection in place.
                ControlMenuStates();
                cmCategories.Show(tvCategories);
            }
        }

        #endregion

        #region uiCmdMgr_CommandClick

        /// <summary>
        /// Appel l'vnement correspondant  l'action de l'utilisateur sur les menus contextuels.
        /// </summary>
        private void uiCmdMgr_CommandClick(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            // Dispatch uses the command Key. The context-menu copies share their Key with the
            // command-manager commands, for example mnuAddCategory1 uses "mnuAddCategory", so both
            // run the same case.
            switch (e.Command.Key)
            {
                case "mnuAddCategory":
                    AddCategory();
                    break;

                case "mnuAddToCategory":
                    MoveToCategories();
                    break;

                case "mnuModifyCategory":
                    ModifyCategory();
                    break;

                case "mnuDeleteCategory":
                    DeleteCategory();
                    break;

                case "mnuMoveDown":
                    MoveDown();
                    break;

                case "mnuMoveUp":
                    MoveUp();
                    break;

                case "mnuRemoveFromCategory":
                    MoveToUnaffected();
                    break;

                case "mnuRenameCategory":
                    BeginRenameCategory();
                    break;

                case "mnuResetDefaultCategories":
                    // After confirmation the clone's categories are reset to the defaults and both
                    // the tree and the unassigned list are rebuilt. The flag is set even if the
                    // defaults match the previous setup.
                    DialogResult rslt = MessageBox.Show(resMgr.GetRessource("ScenarioDesigner.Preferences.ConfirmReset"), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (rslt == DialogResult.Yes)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        prefs.SetDefaultCategories();
                        LoadCategories();
                        this.Cursor = Cursors.Default;
                        categoriesChanged = true;
                    }
                    break;

                default:
                    break;
            }
        }

        #endregion
        #endregion
    }
    #endregion
}
