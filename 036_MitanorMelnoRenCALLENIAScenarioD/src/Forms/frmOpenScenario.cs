/*
 * Lists every scenario recorded in a scenario info file and lets the user pick which ones to open.
 * It can also delete, rename, copy and import scenarios from menus, a toolbar and a right-click
 * menu. The constructor fills the list once from the ScenarioInfoFile it is given, drawing each
 * row with CreateScenarioInfoItem. Each action edits that shared list, writes it back with
 * SerializationTools, then redraws the rows or edits them directly. Rows whose file is missing are
 * shown in red and rows the connected profile may not read in gray. ScenarioFilePaths leaves both
 * kinds out, and SomethingHasChanged tells the caller whether the stored list was modified.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Windows.Forms;
using System.IO;

using Mitanor.Controls.CommonForms;
using Mitanor.Controls.ListView;
using Mitanor.MelnoRen.Exceptions;
using Mitanor.MelnoRen.SettingsObjects;
using Mitanor.MelnoRen.ToolBox;
using Mitanor.MelnoRen.PaseoObjects;
using File = System.IO.File;

namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms
{
    public class frmOpenScenario : Mitanor.Controls.CommonForms.frmBase
    {
        #region constantes
        /// <summary>
        /// Index into ilScenario of the image keyed "Paseo", shown beside every scenario row.
        /// </summary>
        private const int IMAGE_INDEX_SCENARIO_FILE = 1;
        /// <summary>
        /// Creation-date column, the second one added by PopulateColumnHeaders; the column click
        /// handler sorts it as dates rather than text.
        /// </summary>
        private const int DATE_COLUMN_1 = 1;
        /// <summary>
        /// Modification-date column, the third one added by PopulateColumnHeaders, also sorted as
        /// dates.
        /// </summary>
        private const int DATE_COLUMN_2 = 2;
        #endregion
        #region variables
        /// <summary>
        /// Used to turn a scenario's owner profile ID and group ID into display text.
        /// </summary>
        private MelnoRen.SettingsObjects.ProfileManager allProfiles;
        /// <summary>
        /// Profile of the logged-in user; its rights decide which rows are grayed out and whether
        /// delete and rename are enabled.
        /// </summary>
        private MelnoRen.SettingsObjects.Profile connectedProfile;
        /// <summary>
        /// Shared scenario list that every action edits. It is indexed by scenario file path, the
        /// same string kept in each row's Tag and Name.
        /// </summary>
        private MelnoRen.SettingsObjects.ScenarioInfoFile scenarioList;

        /// <summary>
        /// Button of the last mouse press on the list, recorded by the MouseDown handler because
        /// the Click and DoubleClick events do not say which button was used.
        /// </summary>
        private MouseButtons lastMouseButton;
        /// <summary>
        /// Builds the new scenario names and file names that CopyScenario gives each copy.
        /// </summary>
        private DuplicateFileNamesManager duplicateMgr;
        
        /// <summary>
        /// Becomes true once a delete, rename, copy or import has changed the stored list; the
        /// caller reads it to decide whether to reload.
        /// </summary>
        private bool somethingHasChanged;
        #endregion
        #region composants graphiques
        private System.ComponentModel.IContainer components;
        private Janus.Windows.EditControls.UIGroupBox gbxBackground;
        private System.Windows.Forms.ImageList ilScenario;
        private Janus.Windows.UI.CommandBars.UICommandManager uiCmdMgr;
        private Janus.Windows.UI.CommandBars.UICommand mnuDelete;
        private Janus.Windows.UI.CommandBars.UICommand mnuDeleteAll;
        private Janus.Windows.UI.CommandBars.UICommandBar jcbMenu;
        private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
        private Janus.Windows.UI.CommandBars.UIContextMenu cmOpen;
        private Janus.Windows.UI.CommandBars.UICommand mnuDelete2;
        private Janus.Windows.UI.CommandBars.UICommand mnuFile;
        private Janus.Windows.UI.CommandBars.UICommand mnuFile1;
        private Janus.Windows.UI.CommandBars.UICommand mnuSelectAll;
        private Janus.Windows.UI.CommandBars.UICommand mnuEdit;
        private Janus.Windows.UI.CommandBars.UICommand mnuEdit1;
        private Janus.Windows.UI.CommandBars.UICommand mnuSelectAll1;
        private System.Windows.Forms.Label lblItemsCount;
        private Janus.Windows.UI.CommandBars.UICommandBar jcbScenarioToolBar;
        private Janus.Windows.UI.CommandBars.UICommand mnuScenario;
        private Janus.Windows.UI.CommandBars.UICommand mnuScenario1;
        private Janus.Windows.UI.CommandBars.UICommand mnuRenameScenario;
        private Janus.Windows.UI.CommandBars.UICommand mnuCopyScenario;
        private Janus.Windows.UI.CommandBars.UICommand mnuImportScenario;
        private Janus.Windows.UI.CommandBars.UICommand mnuRenameScenario1;
        private Janus.Windows.UI.CommandBars.UICommand mnuDelete3;
        private Janus.Windows.UI.CommandBars.UICommand Separator2;
        private Janus.Windows.UI.CommandBars.UICommand mnuCopyScenario1;
        private Janus.Windows.UI.CommandBars.UICommand mnuRenameScenario2;
        private Janus.Windows.UI.CommandBars.UICommand mnuDelete4;
        private Janus.Windows.UI.CommandBars.UICommand mnuCopyScenario2;
        private Janus.Windows.UI.CommandBars.UICommand mnuImportScenario2;
        private Janus.Windows.UI.CommandBars.UICommand mnuImportScenario3;
        private Janus.Windows.UI.CommandBars.UICommand mnuRenameScenario3;
        private Janus.Windows.UI.CommandBars.UICommand mnuCopyScenario3;
        private Janus.Windows.UI.CommandBars.UICommand Separator4;
        private Janus.Windows.UI.CommandBars.UICommand mnuDeleteAll1;
        private Janus.Windows.UI.CommandBars.UICommand mnuOpen;
        private Janus.Windows.UI.CommandBars.UICommand mnuOpen1;
        private Janus.Windows.UI.CommandBars.UICommand mnuOpen2;
        private Janus.Windows.UI.CommandBars.UICommand Separator5;
        private Janus.Windows.UI.CommandBars.UICommand mnuOpen3;
        private Janus.Windows.UI.CommandBars.UICommand Separator6;
        private Janus.Windows.UI.CommandBars.UICommand mnuSelectAll2;
        private Janus.Windows.UI.CommandBars.UICommand mnuCancelAction;
        private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
        private Janus.Windows.UI.CommandBars.UICommand mnuExportScenario1;
        private Janus.Windows.UI.CommandBars.UICommand mnuExportScenario;
        private System.Windows.Forms.ListView lvScenarioFiles;
        private Janus.Windows.UI.CommandBars.UICommand Separator7;
        private Janus.Windows.UI.CommandBars.UICommand mnuExportScenario2;
        #endregion
        #region propriétés
        /// <summary>
        /// Paths of the selected rows that the user can actually open.
        /// </summary>
        public string[] ScenarioFilePaths
        {
            get
            {
                
                // ArrayList is used so the result can be turned into a typed string array at the
                // end.
                ArrayList filePaths = new ArrayList();
                foreach (ListViewItem lvi in this.lvScenarioFiles.SelectedItems)
                {
                    // CreateScenarioInfoItem recolors rows whose file is missing (red) or that the
                    // user lacks rights to (gray). Those rows fail this test and their paths are
                    // left out, while rows that keep the normal text color are kept.
                    if (lvi.ForeColor == SystemColors.WindowText)
                        filePaths.Add((string)lvi.Tag);
                }
                
                // Returns an empty array, not null, when nothing qualifies.
                return (string[])filePaths.ToArray(typeof(string));
            }
        }
		/// <summary>
		/// The scenario list after any edits. CopyScenario replaces the field with a list read back
		/// from disk, so this can be a different object from the one given to the constructor.
		/// </summary>
		public ScenarioInfoFile ResultScenarioList
		{
			get{ return this.scenarioList; }
		}

        public bool SomethingHasChanged
        {
            get
            {
                return this.somethingHasChanged;
            }
            set
            {
                this.somethingHasChanged = value;
            }
        }
        
        #endregion

        /// <summary>
        /// The order matters: the controls must exist before their text, columns and rows are set.
        /// Rows are built from the given scenarios, using allProfiles to resolve owner and group
        /// names.
        /// </summary>
        public frmOpenScenario(ScenarioInfoFile scenarios, Profile connectedProfile, ProfileManager allProfiles)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Stored before LoadScenarioList runs, which reads this field and the two profile
            // fields.
            scenarioList = scenarios;
            this.connectedProfile = connectedProfile;
            this.allProfiles = allProfiles;
            
            this.InitializeText();
            this.PopulateColumnHeaders();
            this.LoadScenarioList();
            
            // Starting at None means a double-click that happens before any MouseDown will not
            // open scenarios.
            lastMouseButton = MouseButtons.None;
            duplicateMgr = new DuplicateFileNamesManager();
            
            // Loading the list is not a change, so the flag is cleared only after it.
            somethingHasChanged = false;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Creates and lays out the controls. Each command such as mnuDelete exists once in
        /// uiCmdMgr and again, under the same Key, in the menu bar, the toolbar and the cmOpen
        /// context menu, so one CommandClick handler serves all of them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOpenScenario));
            this.gbxBackground = new Janus.Windows.EditControls.UIGroupBox();
            this.lvScenarioFiles = new System.Windows.Forms.ListView();
            this.ilScenario = new System.Windows.Forms.ImageList(this.components);
            this.lblItemsCount = new System.Windows.Forms.Label();
            this.uiCmdMgr = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
            this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.jcbMenu = new Janus.Windows.UI.CommandBars.UICommandBar();
            this.mnuFile1 = new Janus.Windows.UI.CommandBars.UICommand("mnuFile");
            this.mnuScenario1 = new Janus.Windows.UI.CommandBars.UICommand("mnuScenario");
            this.mnuEdit1 = new Janus.Windows.UI.CommandBars.UICommand("mnuEdit");
            this.jcbScenarioToolBar = new Janus.Windows.UI.CommandBars.UICommandBar();
            this.mnuOpen2 = new Janus.Windows.UI.CommandBars.UICommand("mnuOpen");
            this.mnuCopyScenario2 = new Janus.Windows.UI.CommandBars.UICommand("mnuCopyScenario");
            this.mnuRenameScenario2 = new Janus.Windows.UI.CommandBars.UICommand("mnuRenameScenario");
            this.mnuDelete4 = new Janus.Windows.UI.CommandBars.UICommand("mnuDelete");
            this.Separator5 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuImportScenario2 = new Janus.Windows.UI.CommandBars.UICommand("mnuImportScenario");
            this.mnuExportScenario1 = new Janus.Windows.UI.CommandBars.UICommand("mnuExportScenario");
            this.mnuCopyScenario = new Janus.Windows.UI.CommandBars.UICommand("mnuCopyScenario");
            this.mnuCancelAction = new Janus.Windows.UI.CommandBars.UICommand("mnuCancelAction");
            this.mnuDelete = new Janus.Windows.UI.CommandBars.UICommand("mnuDelete");
            this.mnuDeleteAll = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteAll");
            this.mnuEdit = new Janus.Windows.UI.CommandBars.UICommand("mnuEdit");
            this.mnuDeleteAll1 = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteAll");
            this.Separator4 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuSelectAll1 = new Janus.Windows.UI.CommandBars.UICommand("mnuSelectAll");
            this.mnuExportScenario = new Janus.Windows.UI.CommandBars.UICommand("mnuExportScenario");
            this.mnuFile = new Janus.Windows.UI.CommandBars.UICommand("mnuFile");
            this.mnuImportScenario3 = new Janus.Windows.UI.CommandBars.UICommand("mnuImportScenario");
            this.mnuExportScenario2 = new Janus.Windows.UI.CommandBars.UICommand("mnuExportScenario");
            this.mnuImportScenario = new Janus.Windows.UI.CommandBars.UICommand("mnuImportScenario");
            this.mnuOpen = new Janus.Windows.UI.CommandBars.UICommand("mnuOpen");
            this.mnuRenameScenario = new Janus.Windows.UI.CommandBars.UICommand("mnuRenameScenario");
            this.mnuScenario = new Janus.Windows.UI.CommandBars.UICommand("mnuScenario");
            this.mnuOpen1 = new Janus.Windows.UI.CommandBars.UICommand("mnuOpen");
            this.Separator2 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuCopyScenario1 = new Janus.Windows.UI.CommandBars.UICommand("mnuCopyScenario");
            this.mnuRenameScenario1 = new Janus.Windows.UI.CommandBars.UICommand("mnuRenameScenario");
            this.mnuDelete3 = new Janus.Windows.UI.CommandBars.UICommand("mnuDelete");
            this.mnuSelectAll = new Janus.Windows.UI.CommandBars.UICommand("mnuSelectAll");
            this.cmOpen = new Janus.Windows.UI.CommandBars.UIContextMenu();
            this.mnuOpen3 = new Janus.Windows.UI.CommandBars.UICommand("mnuOpen");
            this.Separator7 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuCopyScenario3 = new Janus.Windows.UI.CommandBars.UICommand("mnuCopyScenario");
            this.mnuRenameScenario3 = new Janus.Windows.UI.CommandBars.UICommand("mnuRenameScenario");
            this.mnuDelete2 = new Janus.Windows.UI.CommandBars.UICommand("mnuDelete");
            this.Separator6 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuSelectAll2 = new Janus.Windows.UI.CommandBars.UICommand("mnuSelectAll");
            this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            ((System.ComponentModel.ISupportInitialize)(this.gbxBackground)).BeginInit();
            this.gbxBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiCmdMgr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jcbMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jcbScenarioToolBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmOpen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
            this.TopRebar1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(650, 500);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAccept
            // 
            this.btnAccept.Enabled = false;
            this.btnAccept.Location = new System.Drawing.Point(554, 500);
            this.btnAccept.TabIndex = 1;
            // 
            // gbxBackground
            // 
            this.gbxBackground.BackColor = System.Drawing.SystemColors.Control;
            this.gbxBackground.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.ExplorerBarBackground;
            this.gbxBackground.Controls.Add(this.lvScenarioFiles);
            this.gbxBackground.Controls.Add(this.lblItemsCount);
            this.gbxBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxBackground.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
            this.gbxBackground.Location = new System.Drawing.Point(0, 50);
            this.gbxBackground.Name = "gbxBackground";
            this.gbxBackground.Size = new System.Drawing.Size(742, 483);
            this.gbxBackground.TabIndex = 21;
            this.gbxBackground.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.VS2005;
            // 
            // lvScenarioFiles
            // 
            this.lvScenarioFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvScenarioFiles.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvScenarioFiles.FullRowSelect = true;
            this.lvScenarioFiles.GridLines = true;
            this.lvScenarioFiles.HideSelection = false;
            this.lvScenarioFiles.Location = new System.Drawing.Point(0, 0);
            this.lvScenarioFiles.Name = "lvScenarioFiles";
            this.lvScenarioFiles.Size = new System.Drawing.Size(742, 440);
            this.lvScenarioFiles.SmallImageList = this.ilScenario;
            this.lvScenarioFiles.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvScenarioFiles.TabIndex = 3;
            this.lvScenarioFiles.UseCompatibleStateImageBehavior = false;
            this.lvScenarioFiles.View = System.Windows.Forms.View.Details;
            this.lvScenarioFiles.DoubleClick += new System.EventHandler(this.lvScenarioFiles_DoubleClick);
            this.lvScenarioFiles.SelectedIndexChanged += new System.EventHandler(this.lvScenarioFiles_SelectedIndexChanged);
            this.lvScenarioFiles.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvScenarioFiles_ColumnClick);
            this.lvScenarioFiles.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvScenarioFiles_ItemSelectionChanged);
            this.lvScenarioFiles.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvScenarioFiles_MouseDown);
            this.lvScenarioFiles.Click += new System.EventHandler(this.lvScenarioFiles_Click);
            // 
            // ilScenario
            // 
            this.ilScenario.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilScenario.ImageStream")));
            this.ilScenario.TransparentColor = System.Drawing.Color.Transparent;
            this.ilScenario.Images.SetKeyName(0, "New");
            this.ilScenario.Images.SetKeyName(1, "Paseo");
            this.ilScenario.Images.SetKeyName(2, "Copy In");
            this.ilScenario.Images.SetKeyName(3, "Copy");
            this.ilScenario.Images.SetKeyName(4, "Delete");
            this.ilScenario.Images.SetKeyName(5, "Rename");
            this.ilScenario.Images.SetKeyName(6, "Open");
            this.ilScenario.Images.SetKeyName(7, "Boolean");
            this.ilScenario.Images.SetKeyName(8, "Export To");
            // 
            // lblItemsCount
            // 
            this.lblItemsCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblItemsCount.AutoSize = true;
            this.lblItemsCount.BackColor = System.Drawing.Color.Transparent;
            this.lblItemsCount.Location = new System.Drawing.Point(5, 443);
            this.lblItemsCount.Name = "lblItemsCount";
            this.lblItemsCount.Size = new System.Drawing.Size(92, 13);
            this.lblItemsCount.TabIndex = 2;
            this.lblItemsCount.Text = "<ItemsCount>";
            // 
            // uiCmdMgr
            // 
            this.uiCmdMgr.BottomRebar = this.BottomRebar1;
            this.uiCmdMgr.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this.jcbMenu,
            this.jcbScenarioToolBar});
            this.uiCmdMgr.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuCopyScenario,
            this.mnuCancelAction,
            this.mnuDelete,
            this.mnuDeleteAll,
            this.mnuEdit,
            this.mnuExportScenario,
            this.mnuFile,
            this.mnuImportScenario,
            this.mnuOpen,
            this.mnuRenameScenario,
            this.mnuScenario,
            this.mnuSelectAll});
            this.uiCmdMgr.ContainerControl = this;
            this.uiCmdMgr.ContextMenus.AddRange(new Janus.Windows.UI.CommandBars.UIContextMenu[] {
            this.cmOpen});
            this.uiCmdMgr.Id = new System.Guid("2cb339bd-1f69-47fd-91d1-1d9f4fe14376");
            this.uiCmdMgr.ImageList = this.ilScenario;
            this.uiCmdMgr.LeftRebar = this.LeftRebar1;
            this.uiCmdMgr.RightRebar = this.RightRebar1;
            this.uiCmdMgr.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCmdMgr.TopRebar = this.TopRebar1;
            this.uiCmdMgr.CommandClick += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.uiCmdMgr_CommandClick);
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
            // jcbMenu
            // 
            this.jcbMenu.CommandBarType = Janus.Windows.UI.CommandBars.CommandBarType.Menu;
            this.jcbMenu.CommandManager = this.uiCmdMgr;
            this.jcbMenu.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuFile1,
            this.mnuScenario1,
            this.mnuEdit1});
            this.jcbMenu.Key = "jcbMenu";
            this.jcbMenu.Location = new System.Drawing.Point(0, 0);
            this.jcbMenu.LockCommandBar = Janus.Windows.UI.InheritableBoolean.True;
            this.jcbMenu.Name = "jcbMenu";
            this.jcbMenu.RowIndex = 0;
            this.jcbMenu.Size = new System.Drawing.Size(742, 24);
            this.jcbMenu.TabIndex = 0;
            this.jcbMenu.Text = "<jcbMenus>";
            // 
            // mnuFile1
            // 
            this.mnuFile1.Key = "mnuFile";
            this.mnuFile1.Name = "mnuFile1";
            // 
            // mnuScenario1
            // 
            this.mnuScenario1.Key = "mnuScenario";
            this.mnuScenario1.Name = "mnuScenario1";
            // 
            // mnuEdit1
            // 
            this.mnuEdit1.Key = "mnuEdit";
            this.mnuEdit1.Name = "mnuEdit1";
            // 
            // jcbScenarioToolBar
            // 
            this.jcbScenarioToolBar.CommandManager = this.uiCmdMgr;
            this.jcbScenarioToolBar.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuOpen2,
            this.mnuCopyScenario2,
            this.mnuRenameScenario2,
            this.mnuDelete4,
            this.Separator5,
            this.mnuImportScenario2,
            this.mnuExportScenario1});
            this.jcbScenarioToolBar.CommandsStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this.jcbScenarioToolBar.ImageList = this.ilScenario;
            this.jcbScenarioToolBar.Key = "jcbScenarioToolBar";
            this.jcbScenarioToolBar.Location = new System.Drawing.Point(0, 24);
            this.jcbScenarioToolBar.Name = "jcbScenarioToolBar";
            this.jcbScenarioToolBar.RowIndex = 1;
            this.jcbScenarioToolBar.Size = new System.Drawing.Size(126, 26);
            this.jcbScenarioToolBar.TabIndex = 1;
            this.jcbScenarioToolBar.Text = "<jcbScenarioToolBar>";
            // 
            // mnuOpen2
            // 
            this.mnuOpen2.Key = "mnuOpen";
            this.mnuOpen2.Name = "mnuOpen2";
            // 
            // mnuCopyScenario2
            // 
            this.mnuCopyScenario2.Key = "mnuCopyScenario";
            this.mnuCopyScenario2.Name = "mnuCopyScenario2";
            // 
            // mnuRenameScenario2
            // 
            this.mnuRenameScenario2.Key = "mnuRenameScenario";
            this.mnuRenameScenario2.Name = "mnuRenameScenario2";
            // 
            // mnuDelete4
            // 
            this.mnuDelete4.Key = "mnuDelete";
            this.mnuDelete4.Name = "mnuDelete4";
            // 
            // Separator5
            // 
            this.Separator5.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator5.Key = "Separator";
            this.Separator5.Name = "Separator5";
            // 
            // mnuImportScenario2
            // 
            this.mnuImportScenario2.Key = "mnuImportScenario";
            this.mnuImportScenario2.Name = "mnuImportScenario2";
            // 
            // mnuExportScenario1
            // 
            this.mnuExportScenario1.Key = "mnuExportScenario";
            this.mnuExportScenario1.Name = "mnuExportScenario1";
            // 
            // mnuCopyScenario
            // 
            this.mnuCopyScenario.ImageIndex = 3;
            this.mnuCopyScenario.Key = "mnuCopyScenario";
            this.mnuCopyScenario.Name = "mnuCopyScenario";
            this.mnuCopyScenario.Text = "<mnuCopyScenario>";
            // 
            // mnuCancelAction
            // 
            this.mnuCancelAction.ImageIndex = 7;
            this.mnuCancelAction.Key = "mnuCancelAction";
            this.mnuCancelAction.Name = "mnuCancelAction";
            this.mnuCancelAction.Text = "<mnuCancelAction>";
            // 
            // mnuDelete
            // 
            this.mnuDelete.ImageIndex = 4;
            this.mnuDelete.Key = "mnuDelete";
            this.mnuDelete.Name = "mnuDelete";
            this.mnuDelete.Shortcut = System.Windows.Forms.Shortcut.Del;
            this.mnuDelete.Text = "<Delete>";
            // 
            // mnuDeleteAll
            // 
            this.mnuDeleteAll.Key = "mnuDeleteAll";
            this.mnuDeleteAll.Name = "mnuDeleteAll";
            this.mnuDeleteAll.Text = "<DeleteAll>";
            // 
            // mnuEdit
            // 
            this.mnuEdit.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuDeleteAll1,
            this.Separator4,
            this.mnuSelectAll1});
            this.mnuEdit.Key = "mnuEdit";
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Text = "<Edit>";
            // 
            // mnuDeleteAll1
            // 
            this.mnuDeleteAll1.Key = "mnuDeleteAll";
            this.mnuDeleteAll1.Name = "mnuDeleteAll1";
            // 
            // Separator4
            // 
            this.Separator4.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator4.Key = "Separator";
            this.Separator4.Name = "Separator4";
            // 
            // mnuSelectAll1
            // 
            this.mnuSelectAll1.Key = "mnuSelectAll";
            this.mnuSelectAll1.Name = "mnuSelectAll1";
            // 
            // mnuExportScenario
            // 
            this.mnuExportScenario.ImageIndex = 8;
            this.mnuExportScenario.Key = "mnuExportScenario";
            this.mnuExportScenario.Name = "mnuExportScenario";
            this.mnuExportScenario.Text = "<Export Scenario>";
            this.mnuExportScenario.Visible = Janus.Windows.UI.InheritableBoolean.False;
            // 
            // mnuFile
            // 
            this.mnuFile.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuImportScenario3,
            this.mnuExportScenario2});
            this.mnuFile.Key = "mnuFile";
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Text = "<File>";
            // 
            // mnuImportScenario3
            // 
            this.mnuImportScenario3.Key = "mnuImportScenario";
            this.mnuImportScenario3.Name = "mnuImportScenario3";
            // 
            // mnuExportScenario2
            // 
            this.mnuExportScenario2.Key = "mnuExportScenario";
            this.mnuExportScenario2.Name = "mnuExportScenario2";
            // 
            // mnuImportScenario
            // 
            this.mnuImportScenario.ImageIndex = 2;
            this.mnuImportScenario.Key = "mnuImportScenario";
            this.mnuImportScenario.Name = "mnuImportScenario";
            this.mnuImportScenario.Text = "<mnuImportScenario>";
            // 
            // mnuOpen
            // 
            this.mnuOpen.ImageIndex = 6;
            this.mnuOpen.Key = "mnuOpen";
            this.mnuOpen.Name = "mnuOpen";
            this.mnuOpen.Text = "<mnuOpen>";
            // 
            // mnuRenameScenario
            // 
            this.mnuRenameScenario.ImageIndex = 5;
            this.mnuRenameScenario.Key = "mnuRenameScenario";
            this.mnuRenameScenario.Name = "mnuRenameScenario";
            this.mnuRenameScenario.Text = "<mnuRenameScenario>";
            // 
            // mnuScenario
            // 
            this.mnuScenario.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuOpen1,
            this.Separator2,
            this.mnuCopyScenario1,
            this.mnuRenameScenario1,
            this.mnuDelete3});
            this.mnuScenario.Key = "mnuScenario";
            this.mnuScenario.Name = "mnuScenario";
            this.mnuScenario.Text = "<&Scenario>";
            // 
            // mnuOpen1
            // 
            this.mnuOpen1.Key = "mnuOpen";
            this.mnuOpen1.Name = "mnuOpen1";
            // 
            // Separator2
            // 
            this.Separator2.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator2.Key = "Separator";
            this.Separator2.Name = "Separator2";
            // 
            // mnuCopyScenario1
            // 
            this.mnuCopyScenario1.Key = "mnuCopyScenario";
            this.mnuCopyScenario1.Name = "mnuCopyScenario1";
            // 
            // mnuRenameScenario1
            // 
            this.mnuRenameScenario1.Key = "mnuRenameScenario";
            this.mnuRenameScenario1.Name = "mnuRenameScenario1";
            // 
            // mnuDelete3
            // 
            this.mnuDelete3.Key = "mnuDelete";
            this.mnuDelete3.Name = "mnuDelete3";
            // 
            // mnuSelectAll
            // 
            this.mnuSelectAll.Key = "mnuSelectAll";
            this.mnuSelectAll.Name = "mnuSelectAll";
            this.mnuSelectAll.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
            this.mnuSelectAll.Text = "<SelectAll>";
            // 
            // cmOpen
            // 
            this.cmOpen.CommandManager = this.uiCmdMgr;
            this.cmOpen.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuOpen3,
            this.Separator7,
            this.mnuCopyScenario3,
            this.mnuRenameScenario3,
            this.mnuDelete2,
            this.Separator6,
            this.mnuSelectAll2});
            this.cmOpen.Key = "cmOpen";
            // 
            // mnuOpen3
            // 
            this.mnuOpen3.DefaultItem = Janus.Windows.UI.InheritableBoolean.True;
            this.mnuOpen3.Key = "mnuOpen";
            this.mnuOpen3.Name = "mnuOpen3";
            // 
            // Separator7
            // 
            this.Separator7.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator7.Key = "Separator";
            this.Separator7.Name = "Separator7";
            // 
            // mnuCopyScenario3
            // 
            this.mnuCopyScenario3.Key = "mnuCopyScenario";
            this.mnuCopyScenario3.Name = "mnuCopyScenario3";
            // 
            // mnuRenameScenario3
            // 
            this.mnuRenameScenario3.Key = "mnuRenameScenario";
            this.mnuRenameScenario3.Name = "mnuRenameScenario3";
            // 
            // mnuDelete2
            // 
            this.mnuDelete2.Key = "mnuDelete";
            this.mnuDelete2.Name = "mnuDelete2";
            // 
            // Separator6
            // 
            this.Separator6.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator6.Key = "Separator";
            this.Separator6.Name = "Separator6";
            // 
            // mnuSelectAll2
            // 
            this.mnuSelectAll2.Key = "mnuSelectAll";
            this.mnuSelectAll2.Name = "mnuSelectAll2";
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
            this.TopRebar1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this.jcbMenu,
            this.jcbScenarioToolBar});
            this.TopRebar1.CommandManager = this.uiCmdMgr;
            this.TopRebar1.Controls.Add(this.jcbMenu);
            this.TopRebar1.Controls.Add(this.jcbScenarioToolBar);
            this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopRebar1.Location = new System.Drawing.Point(0, 0);
            this.TopRebar1.Name = "TopRebar1";
            this.TopRebar1.Size = new System.Drawing.Size(742, 50);
            this.TopRebar1.TabIndex = 22;
            // 
            // frmOpenScenario
            // 
            this.ClientSize = new System.Drawing.Size(742, 533);
            this.Controls.Add(this.gbxBackground);
            this.Controls.Add(this.TopRebar1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(350, 250);
            this.Name = "frmOpenScenario";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "<ScenarioDesigner.OpenScenario.Title>";
            this.Load += new System.EventHandler(this.frmOpenScenario_Load);
            this.Controls.SetChildIndex(this.TopRebar1, 0);
            this.Controls.SetChildIndex(this.gbxBackground, 0);
            this.Controls.SetChildIndex(this.btnAccept, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gbxBackground)).EndInit();
            this.gbxBackground.ResumeLayout(false);
            this.gbxBackground.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiCmdMgr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jcbMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jcbScenarioToolBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmOpen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
            this.TopRebar1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Méthode privée qui crée un item de la liste des scénarios
        /// </summary>
        /// <param name="si">ScenarioInfo contenant les informations sur le scénario</param>
        private ListViewItem CreateScenarioInfoItem(ScenarioInfo si)
        {
            
            // Column 0 holds the scenario name beside the "Paseo" image.
            ListViewItem lvi = new ListViewItem(si.ScenarioName, IMAGE_INDEX_SCENARIO_FILE);
            // Setting Name to the file path lets CopyScenario find the row again later through
            // Items[path].
            lvi.Name = si.ScenarioFilePath;
            // The dates are stored as text in the display format; the column click handler parses
            // them back to DateTime when sorting.
            lvi.SubItems.Add(si.CreationDate.ToString());
            lvi.SubItems.Add(si.ModificationDate.ToString());
            
            // Owner column: the profile's text, or an empty cell when the ID matches no known
            // profile.
            Profile profile = allProfiles.GetProfileByID(si.OwnerProfileID);
            if (profile != null)
                lvi.SubItems.Add(profile.ToString());
            else
                lvi.SubItems.Add(string.Empty);
            
            // Group column: the group's name, or empty when the group is unknown. A null group
            // also counts against read rights further down.
            Group group = allProfiles.GetGroupByID(si.OwnerGroupID);
            if (group != null)
                lvi.SubItems.Add(group.Name);
            else
                lvi.SubItems.Add(string.Empty);
            
            // Base font for the struck-out style applied below.
            Font originalFont = Program.DesignerPreferences.GetFont();
            
            // The last column and the Tag both hold the path. Tag is the key every action uses to
            // look the row up in scenarioList.
            lvi.SubItems.Add(si.ScenarioFilePath);
            lvi.Tag = si.ScenarioFilePath;
            
            // A missing file gives red struck-out text. OpenScenarios checks for red to warn about
            // the missing file.
            if (!File.Exists(si.ScenarioFilePath))
            {
                lvi.Font = new Font(originalFont.FontFamily, originalFont.Size, FontStyle.Strikeout, GraphicsUnit.Point, ((byte)(0)));
                lvi.ForeColor = Color.Red;
                
            }
            
            // Without the list right, the user may open only their own scenarios. Even those need
            // a known group, and both that group and the user's profile must have read rights;
            // anything else is grayed out.
            if (!Rights.CanList(connectedProfile.ProfileRights))
            {
                // For example: a scenario owned by the connected profile, in a group that has read
                // rights, with a profile that has read rights, keeps its normal color.
                if (profile != null && profile.ID == connectedProfile.ID)
                {
                    if (group == null
                        || !Rights.CanRead(group.Rights) 
                        || !Rights.CanRead(this.connectedProfile.ProfileRights))
                    {
                        lvi.Font = new Font(originalFont.FontFamily, originalFont.Size, FontStyle.Strikeout, GraphicsUnit.Point, ((byte)(0)));
                        lvi.ForeColor = Color.Gray;
                    }
                }
                else
                {
                    // Scenarios owned by another profile, or with no known owner, are grayed out
                    // for users without the list right. Gray is assigned after red, so a missing
                    // file the user also may not access ends up gray.
                    lvi.Font = new Font(originalFont.FontFamily, originalFont.Size, FontStyle.Strikeout, GraphicsUnit.Point, ((byte)(0)));
                    lvi.ForeColor = Color.Gray;
                }
            }
            return lvi;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the image list and command manager created in InitializeComponent.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region methodes publiques
        /// <summary>
        /// Closes the form with Cancel; any deletions, renames, copies or imports already written
        /// to disk stay in place.
        /// </summary>
        public override void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        /// <summary>
        /// OpenScenarios sets DialogResult to OK and closes the form before Accept runs.
        /// </summary>
        public override void btnAccept_Click(object sender, System.EventArgs e)
        {
            this.OpenScenarios();
            Accept();
        }

        #endregion
        #region Initialisation des controles
        /// <summary>
        /// Replaces the placeholder texts set in InitializeComponent with localized resources and
        /// sets the commands' starting enabled states.
        /// </summary>
        private void InitializeText()
        {

            this.Font = Program.DesignerPreferences.GetFont();
            // Removes "&" so the mnemonic marker does not show in the title bar; the tooltips
            // below do the same.
            this.Text = resMgr.GetRessource("ScenarioDesigner.OpenScenario.Title").Replace("&", string.Empty);
            jcbMenu.Text = resMgr.GetRessource("ScenarioDesigner.Menus.CommandBarMenu");
            jcbScenarioToolBar.Text = resMgr.GetRessource("ScenarioDesigner.Menus.CommandBarScenario");

            this.btnCancel.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Close");
            
            mnuEdit.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Edit");
            mnuFile.Text = resMgr.GetRessource("ScenarioDesigner.Menus.File");
            mnuScenario.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Scenario");

            this.mnuDelete.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Delete");
            this.mnuDelete.ToolTipText = mnuDelete.Text.Replace("&", string.Empty);
            // Delete, rename, copy and open start disabled because nothing is selected yet;
            // SetupContextMenu enables them when the selection changes.
            this.mnuDelete.Enabled = Janus.Windows.UI.InheritableBoolean.False;

            this.mnuDeleteAll.Text = resMgr.GetRessource("ScenarioDesigner.Menus.DeleteAll");
            this.mnuDeleteAll.Enabled = Janus.Windows.UI.InheritableBoolean.True;

            this.mnuSelectAll.Text = resMgr.GetRessource("ScenarioDesigner.Menus.SelectAll");

            this.mnuImportScenario.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Import");
            this.mnuImportScenario.ToolTipText = mnuImportScenario.Text.Replace("&", "");

            this.mnuRenameScenario.Text = resMgr.GetRessource("ScenarioDesigner.OpenScenario.RenameScenario");
            this.mnuRenameScenario.ToolTipText = mnuRenameScenario.Text.Replace("&", "");
            this.mnuRenameScenario.Enabled = Janus.Windows.UI.InheritableBoolean.False;

            this.mnuCopyScenario.Text = resMgr.GetRessource("ScenarioDesigner.OpenScenario.CopyScenario");
            this.mnuCopyScenario.ToolTipText = mnuCopyScenario.Text.Replace("&", "");
            this.mnuCopyScenario.Enabled = Janus.Windows.UI.InheritableBoolean.False;


            this.mnuOpen.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Open");
            this.mnuOpen.ToolTipText = mnuOpen.Text.Replace("&", "");
            this.mnuOpen.Enabled = Janus.Windows.UI.InheritableBoolean.False;
            // The accept button shows the same localized label as the Open command.
            this.btnAccept.Text = mnuOpen.Text;

            this.mnuCancelAction.Text = resMgr.GetRessource("ScenarioDesigner.OpenScenario.CancelAction");

        }

        /// <summary>
        /// Méthode privée de chargement des scénario dans la liste des scénarios.
        /// </summary>
        private void LoadScenarioList()
        {
            // Rebuilds every row from scenarioList. This also clears the selection, so callers
            // that need a selection restore it afterwards.
            this.lvScenarioFiles.Items.Clear();
            foreach (ScenarioInfo si in this.scenarioList.Informations)
            {
                this.lvScenarioFiles.Items.Add(CreateScenarioInfoItem(si));
            }
            
            // Nothing can be accepted from an empty list. When rows exist the button is left as it
            // is, and the SelectedIndexChanged handler controls it.
            if (this.lvScenarioFiles.Items.Count == 0)
                this.btnAccept.Enabled = false;

            // The resource string is a format with one placeholder for the row count.
            this.lblItemsCount.Text = string.Format(resMgr.GetRessource("ScenarioDesigner.Info.Items"), this.lvScenarioFiles.Items.Count);

            // Without write rights both delete commands are turned off. SetupContextMenu applies
            // the same check again when the selection changes.
            if (!Rights.CanWrite(this.connectedProfile.ProfileRights))
            {
                this.mnuDelete.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                this.mnuDeleteAll.Enabled = Janus.Windows.UI.InheritableBoolean.False;
            }
        }
        /// <summary>
        /// Méthode privée de creation des entêtes des colonnes dans la liste des scénarios.
        /// </summary>
        private void PopulateColumnHeaders()
        {
            // Six columns are created, in the order CreateScenarioInfoItem fills the cells: name,
            // creation date, modification date, owner, owner group, location. DATE_COLUMN_1 and
            // DATE_COLUMN_2 refer to the second and third of these.
            this.lvScenarioFiles.Columns.Clear();
            /*
            SCENARIO_NAME : Nom du scénario
            SCENARIO_CREATION_DATE : Date de creation
            SCENARIO_MODIFICATION_DATE : Date de modification
            SCENARIO_OWNER : propriétaire du scénario
            SCENARIO_LOCATION : chemin de récupération vers le disque
            */

            this.lvScenarioFiles.Columns.Add(resMgr.GetRessource("ScenarioDesigner.Info.ScenarioName").Replace(":",""), 200, HorizontalAlignment.Left);
            this.lvScenarioFiles.Columns.Add(resMgr.GetRessource("ScenarioDesigner.Info.ScenarioCreationDate").Replace(":", ""), 150, HorizontalAlignment.Left);
            this.lvScenarioFiles.Columns.Add(resMgr.GetRessource("ScenarioDesigner.Info.ScenarioModificationDate").Replace(":", ""), 150, HorizontalAlignment.Left);
            this.lvScenarioFiles.Columns.Add(resMgr.GetRessource("ScenarioDesigner.Info.ScenarioOwner").Replace(":", ""), 150, HorizontalAlignment.Left);
            this.lvScenarioFiles.Columns.Add(resMgr.GetRessource("ScenarioDesigner.Info.ScenarioOwnerGroup").Replace(":", ""), 150, HorizontalAlignment.Left);
            this.lvScenarioFiles.Columns.Add(resMgr.GetRessource("ScenarioDesigner.Info.ScenarioLocation").Replace(":", ""), 150, HorizontalAlignment.Left);
        }
        #endregion
        #region méthodes privées
        /// <summary>
        /// Asks for confirmation, then removes the selected scenarios from scenarioList and from
        /// the list view, and saves the list. Only list entries are removed here; nothing in this
        /// method deletes the scenario files. "No" is the default button.
        /// </summary>
        private void DeleteScenario()
        {
            DialogResult dr;
            ArrayList deletedItems = new ArrayList();
            if (this.lvScenarioFiles.SelectedItems.Count == 1)
            {
                // A single selection shows the scenario's own name in the confirmation message.
                ScenarioInfo si = this.scenarioList[this.lvScenarioFiles.SelectedItems[0].Tag.ToString()];
                dr = MessageBox.Show(string.Format(resMgr.GetRessource("ScenarioDesigner.Messages.DeleteScenario"), si.ScenarioName),
                    Application.ProductName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dr == DialogResult.Yes)
                {
                    deletedItems.Add(this.lvScenarioFiles.SelectedItems[0]);
                    this.scenarioList.Informations.Remove(si);
                    this.lvScenarioFiles.Items.Remove(this.lvScenarioFiles.SelectedItems[0]);
                    // The updated list is written to the path given by
                    // ScenarioInfoFile.GetScenarioInfoFilePath().
                    SerializationTools.SerializeScenarioInfoFile(scenarioList, ScenarioInfoFile.GetScenarioInfoFilePath());
                    this.SomethingHasChanged = true;
                }
                    
            }
            else if(this.lvScenarioFiles.SelectedItems.Count > 1) 
            {
                // With several rows selected, the message lists each selected row's text on its
                // own line.
                string msg = resMgr.GetRessource("ScenarioDesigner.Messages.DeleteSelectedScenario");
                foreach(ListViewItem lvi in this.lvScenarioFiles.SelectedItems)
                {
                    msg = msg + string.Format("{0}{1}", Environment.NewLine, lvi.Text);
                }
                dr = MessageBox.Show(msg, 
                    Application.ProductName, 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dr == DialogResult.Yes)
                {
                    // Rows are gathered first and removed from the view in a separate loop,
                    // because removing them while looping over SelectedItems would change that
                    // collection during the loop.
                    foreach(ListViewItem lvi in this.lvScenarioFiles.SelectedItems)
                    {
                        ScenarioInfo si = this.scenarioList[lvi.Tag.ToString()];
                        this.scenarioList.Informations.Remove(si);
                        deletedItems.Add(lvi);
                    }
                    SerializationTools.SerializeScenarioInfoFile(scenarioList, ScenarioInfoFile.GetScenarioInfoFilePath());
                    foreach(ListViewItem lvi in deletedItems)
                    {
                        this.lvScenarioFiles.Items.Remove(lvi);
                    }
                    this.SomethingHasChanged = true;
                }
            }
            // Runs whatever the answer or selection was, rebuilding the rows and refreshing the
            // count label.
            this.LoadScenarioList();
        }
        /// <summary>
        /// With at least one row present, and after confirmation, removes every listed scenario
        /// from scenarioList and clears the view.
        /// </summary>
        private void DeleteAllScenario()
        {
            if (this.lvScenarioFiles.Items.Count > 0)
            {
                DialogResult dr = MessageBox.Show(resMgr.GetRessource("ScenarioDesigner.Messages.DeleteAllScenario"),
                    Application.ProductName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (dr == DialogResult.Yes)
                {
                    ScenarioInfo si;
                    foreach (ListViewItem lvi in this.lvScenarioFiles.Items)
                    {
                         // Each row's Tag is used as the key into scenarioList.
                         si = this.scenarioList[lvi.Tag.ToString()];
                         this.scenarioList.Informations.Remove(si);
                    }
                    this.lvScenarioFiles.Items.Clear();
                    this.SomethingHasChanged = true;
                }
            }
        }
        /// <summary>
        /// Works only with exactly one selected row. The new name is written both to the info file
        /// and to the scenario inside the .paseo file.
        /// </summary>
        private void RenameScenario()
        {            
            if (this.lvScenarioFiles.SelectedItems.Count == 1)
            {
                ListViewItem selectedItem = this.lvScenarioFiles.SelectedItems[0];
                ScenarioInfo si = this.scenarioList[selectedItem.Tag.ToString()];
                // The prompt opens filled in with the current name.
                frmRename fPrompt = new frmRename(RenameFormMode.RenameScenario);
                fPrompt.ResultName = si.ScenarioName;
                this.Cursor = Cursors.WaitCursor; 
                if (fPrompt.ShowDialog() == DialogResult.OK)
                {
                    // A cancelled prompt, or a null or empty result, changes nothing.
                    if (fPrompt.ResultName != null && fPrompt.ResultName != string.Empty)
                    {
                        si.ScenarioName = fPrompt.ResultName;
                        //Mise à jour de scenario.info
                        SerializationTools.SerializeScenarioInfoFile(scenarioList, ScenarioInfoFile.GetScenarioInfoFilePath());
                        //Mise à jour du nom du scénario dans le fichier .paseo
                        PaseoCommand pc = SerializationTools.DeserializePaseoCommand(si.ScenarioFilePath);
                        // If the .paseo file cannot be read, an error is shown. The new name has
                        // already been saved in the info file at this point.
                        if (pc != null)
                        {
                            pc.Scenario.Name = si.ScenarioName;
                            SerializationTools.SerializePaseoCommand(pc, si.ScenarioFilePath);
                        }
                        else
                        {
                            MessageBox.Show(string.Format(resMgr.GetRessource("ScenarioDesigner.Messages.DeserializeError"), si.ScenarioFilePath),
                                Application.ProductName,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        // Reloaded so the row shows the new name.
                        this.LoadScenarioList();
                        this.SomethingHasChanged = true;
                    }
                }
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// For each selected row, writes a copy of its .paseo file under a new name in the same
        /// folder and adds the copy to the stored list. Rows that fail to load show an error and
        /// are skipped.
        /// </summary>
        private void CopyScenario()
        {
            this.Cursor = Cursors.WaitCursor;
            ArrayList newScenarios = new ArrayList();
            
            foreach (ListViewItem lvi in this.lvScenarioFiles.SelectedItems)
            {
                ScenarioInfo si = this.scenarioList[lvi.Tag.ToString()];
                // A null result means the file could not be read.
                PaseoCommand pc = SerializationTools.DeserializePaseoCommand(si.ScenarioFilePath);
                if (pc == null)
                {
                    MessageBox.Show(string.Format(resMgr.GetRessource("ScenarioDesigner.Messages.DeserializeError"), si.ScenarioFilePath),
                        Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    continue;
                }
                // The clone's scenario ID becomes the parent for the copied elements below.
                PaseoCommand newPc = (PaseoCommand)pc.Clone();
                
                // Treatments, loops and links that pointed at the source scenario are moved to the
                // clone's scenario ID. Elements with any other parent are left unchanged.
                string originalID = pc.Scenario.ID;
                foreach (Treatment t in newPc.Scenario.Treatments)
                {
                    if (t.Parent == originalID)
                        t.Parent = newPc.Scenario.ID;
                }
                
                foreach (Loop lp in newPc.Scenario.Loops)
                {
                    if (lp.Parent == originalID)
                        lp.Parent = newPc.Scenario.ID;
                }
                
                foreach (GFXLink ln in newPc.Scenario.Links)
                {
                    if (ln.Parent == originalID)
                        ln.Parent = newPc.Scenario.ID;
                }
                

                 
                // The copy gets a fresh job ID and belongs to the user who made it.
                newPc.Header.JobID = Guid.NewGuid().ToString();
                newPc.Scenario.Owner = this.connectedProfile.ID;
                newPc.Scenario.Group = this.connectedProfile.Group.ID;
                
                // The source name is registered first so that the name returned for the copy is
                // built against it.
                duplicateMgr.DeclareFileName(pc.Scenario.Name);
                string scenarioName = duplicateMgr.GetNewFileName(pc.Scenario.Name);
                newPc.Scenario.Name = scenarioName;
                // The file name goes through the same two steps, and the new file is placed in the
                // source file's folder.
                duplicateMgr.DeclareFileName(Path.GetFileName(si.ScenarioFilePath));
                string newFilePathName = duplicateMgr.GetNewFileName(Path.GetFileName(si.ScenarioFilePath));
                string newFilePath = Path.Combine(Path.GetDirectoryName(si.ScenarioFilePath), newFilePathName);
                // Kept so the copies can be selected again after the list is rebuilt.
                newScenarios.Add(newFilePath);

                SerializationTools.SerializePaseoCommand(newPc, newFilePath);
                this.scenarioList.AddScenarioInfo(newFilePath);
                // The info file is saved after each copy, not once at the end.
                SerializationTools.SerializeScenarioInfoFile(this.scenarioList, ScenarioInfoFile.GetScenarioInfoFilePath());
            }
            
            // The list is read back from disk, so scenarioList, and therefore ResultScenarioList,
            // now points to a new object.
            this.scenarioList = SerializationTools.DeserializeScenarioInfoFile(ScenarioInfoFile.GetScenarioInfoFilePath());
            this.LoadScenarioList();
            // The lookup works because CreateScenarioInfoItem sets each row's Name to its file
            // path.
            foreach (string newScenario in newScenarios)
                this.lvScenarioFiles.Items[newScenario].Selected = true;
            
            this.Cursor = Cursors.Default;
            this.SomethingHasChanged = true;
        }

        private void ExportScenarioFiles()
        {
            
        }
        
        /// <summary>
        /// Lets the user pick several scenario files and adds each one to the list and the view,
        /// selecting it. Files rejected with XmlV6FormatException are collected and reported
        /// together at the end.
        /// </summary>
        private void ImportScenarioFiles()
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Title = this.resMgr.GetRessource("ScenarioDesigner.Menus.Import");
            // Removes the "&" mnemonic marker that the menu text carries.
            openDialog.Title = openDialog.Title.Replace("&", "");
            openDialog.Filter = this.resMgr.GetRessource("ScenarioDesigner.Filter.Scenario");
            openDialog.Multiselect = true;

            DialogResult dr = openDialog.ShowDialog();
            if (dr == DialogResult.OK)
            {
                MelnoRen.Exceptions.XmlV6FormatException v6ex = null;
                ArrayList failedItems = new ArrayList();
                foreach(string file in openDialog.FileNames)
                {
                    try
                    {
                        // A file that throws here is not added to the view.
                        this.scenarioList.AddScenarioInfo(file);
                        ListViewItem lvi = this.CreateScenarioInfoItem(this.scenarioList[file]);
                        this.lvScenarioFiles.Items.Add(lvi);
                        lvi.Selected = true;
                        this.btnAccept.Enabled = true;

                    }
                    catch(MelnoRen.Exceptions.XmlV6FormatException xe)
                    {
                        // Only the last exception is kept; it is reused below as the carrier for
                        // the combined report.
                        v6ex = xe;
                        failedItems.Add(file);
                        continue;
                    }
                }
                {
                    string line;
                    try
                    {
                        // The list is saved even when some files failed, so the ones that were
                        // imported are kept.
                        SerializationTools.SerializeScenarioInfoFile(this.scenarioList, ScenarioInfoFile.GetScenarioInfoFilePath());
                        if (failedItems.Count > 0)
                        {
                            // For example, if 1 of 3 chosen files fails, the message is formatted
                            // with 1 and 3 and followed by the failed path on its own line.
                            line = string.Format(this.resMgr.GetRessource("ScenarioDesigner.Messages.ImportFailed"), failedItems.Count, openDialog.FileNames.Length) + "\n";
                            foreach (string file in failedItems)
                            {
                                line = line + file + "\n";
                            }
                            v6ex.Level = PaseoExceptionLevel.Error;
                            v6ex.DetailedMessage = line;
                            ExceptionBox.Show(v6ex);
                        }
                        else
                        {
                            MessageBox.Show(this.resMgr.GetRessource("ScenarioDesigner.Messages.ImportSuccessful"),
                                Application.ProductName, 
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    catch (Exception e)
                    {
                        // Any exception from saving or reporting is written to the console and not
                        // shown to the user.
                        Console.WriteLine(e.Message);
                    }
                    // Set whenever the dialog was confirmed, including when every file failed.
                    this.SomethingHasChanged = true;
                }
            }
        }
        /// <summary>
        /// Saves the list, warns about each selected row that cannot be opened, then closes the
        /// form with OK. The caller then reads ScenarioFilePaths, which leaves those rows out.
        /// </summary>
        private void OpenScenarios()
        {
            this.Cursor = Cursors.WaitCursor;
            SerializationTools.SerializeScenarioInfoFile(scenarioList, ScenarioInfoFile.GetScenarioInfoFilePath());
            foreach (ListViewItem lvi in this.lvScenarioFiles.SelectedItems)
            {
                // Red means the file is missing. Red is checked before gray, and the two are never
                // set together, because gray replaces red when the row is built.
                if (lvi.ForeColor == Color.Red)
                {
                    MessageBox.Show(string.Format(resMgr.GetRessource("ScenarioDesigner.Messages.OrphanLinkDetected"), (string)lvi.Tag),
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if(lvi.ForeColor == Color.Gray)
                {
                    MessageBox.Show(string.Format(resMgr.GetRessource("ScenarioDesigner.Messages.DontHaveNecessaryRights"), (string)lvi.Tag),
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            this.Cursor = Cursors.Default;

            // The form closes with OK even if every selected row produced a warning.
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Sets the four selection-dependent commands from the current selection. With nothing
        /// selected they all stay disabled.
        /// </summary>
        private void SetupContextMenu()
        {
            this.mnuDelete.Enabled = Janus.Windows.UI.InheritableBoolean.False;
            this.mnuRenameScenario.Enabled = Janus.Windows.UI.InheritableBoolean.False;
            this.mnuCopyScenario.Enabled = Janus.Windows.UI.InheritableBoolean.False;
            this.mnuOpen.Enabled = Janus.Windows.UI.InheritableBoolean.False;
            if (this.lvScenarioFiles.SelectedItems != null)
            {
                // With one selection, delete and rename require write rights, while copy and open
                // are always allowed.
                if (this.lvScenarioFiles.SelectedItems.Count == 1)
                {
                    this.mnuDelete.Enabled = Rights.CanWrite(this.connectedProfile.ProfileRights) ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False;
                    this.mnuRenameScenario.Enabled = Rights.CanWrite(this.connectedProfile.ProfileRights) ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False;
                    this.mnuCopyScenario.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                    this.mnuOpen.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                }
                else if (this.lvScenarioFiles.SelectedItems.Count > 1)
                {
                    // Rename works on a single scenario, so it stays disabled when several rows
                    // are selected.
                    this.mnuDelete.Enabled = Rights.CanWrite(this.connectedProfile.ProfileRights) ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False;
                    this.mnuRenameScenario.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                    this.mnuCopyScenario.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                    this.mnuOpen.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                }
            }
        }

        #endregion
        #region gestion des événements
        private void frmOpenScenario_Load(object sender, System.EventArgs e)
        {
            // Gives the list keyboard focus when the form opens, so shortcuts such as Del and
            // Ctrl+A act on it.
            this.ActiveControl = this.lvScenarioFiles;
        }

        private void lvScenarioFiles_Click(object sender, EventArgs e)
        {
            // Uses the button saved by MouseDown, since Click does not report it.
            switch (lastMouseButton)
            {
                case MouseButtons.Left:
                    this.cmOpen.Close();
                    
                break;
                    
                case MouseButtons.Right:
                    // Refreshes the command states before the menu is shown.
                    this.SetupContextMenu();
                    this.cmOpen.Show(this.lvScenarioFiles);
                    break;
            }
        }

        private void lvScenarioFiles_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // The list's Sorting property records which direction the next click will use. Each
            // click sorts in the stored direction and then flips it: Ascending or None sorts
            // ascending and stores Descending, and Descending does the reverse.
            switch (this.lvScenarioFiles.Sorting)
            {
                case SortOrder.None:
                case SortOrder.Ascending:
                    // The creation and modification columns compare their values as DateTime, so
                    // they sort by date and not alphabetically.
                    if (e.Column == DATE_COLUMN_1 || e.Column == DATE_COLUMN_2)
                    {
                        ListViewItemComparer lvic = new ListViewItemComparer(e.Column, SortOrder.Ascending, typeof(DateTime));
                        this.lvScenarioFiles.ListViewItemSorter = lvic;
                        this.lvScenarioFiles.Sorting = SortOrder.Descending;
                    }
                    else
                    {
                        ListViewItemComparer lvic = new ListViewItemComparer(e.Column, SortOrder.Ascending);
                        this.lvScenarioFiles.ListViewItemSorter = lvic;
                        this.lvScenarioFiles.Sorting = SortOrder.Descending;
                    }
                    break;

                case SortOrder.Descending:
                    if (e.Column == DATE_COLUMN_1 || e.Column == DATE_COLUMN_2)
                    {
                        ListViewItemComparer lvic = new ListViewItemComparer(e.Column, SortOrder.Descending, typeof(DateTime));
                        this.lvScenarioFiles.ListViewItemSorter = lvic;
                        this.lvScenarioFiles.Sorting = SortOrder.Ascending;
                    }
                    else
                    {
                        ListViewItemComparer lvic = new ListViewItemComparer(e.Column, SortOrder.Descending);
                        this.lvScenarioFiles.ListViewItemSorter = lvic;
                        this.lvScenarioFiles.Sorting = SortOrder.Ascending;
                    }
                    break;
            }
        }

        /// <summary>
        /// Only a left double-click opens the selection; a right double-click does nothing.
        /// </summary>
        private void lvScenarioFiles_DoubleClick(object sender, System.EventArgs e)
        {
            if (this.lastMouseButton == MouseButtons.Left)
                OpenScenarios();
        }

        private void lvScenarioFiles_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            this.SetupContextMenu();
        }
        /// <summary>
        /// Saved for the Click and DoubleClick handlers.
        /// </summary>
        private void lvScenarioFiles_MouseDown(object sender, MouseEventArgs e)
        {
            this.lastMouseButton = e.Button;
        }
        /// <summary>
        /// Accept is enabled exactly when at least one row is selected, whether or not those rows
        /// can actually be opened.
        /// </summary>
        private void lvScenarioFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lvScenarioFiles.SelectedItems.Count > 0)
                this.btnAccept.Enabled = true;
            else
                this.btnAccept.Enabled = false;
        }

        #endregion

        /// <summary>
        /// Dispatches on the command Key, so the menu bar, toolbar and context menu copies of a
        /// command all reach the same case.
        /// </summary>
        private void uiCmdMgr_CommandClick(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            switch (e.Command.Key)
            {
                case "mnuDelete":
                    DeleteScenario();
                    return;

                case "mnuDeleteAll":
                    DeleteAllScenario();
                    return;

                case "mnuSelectAll":
                    // Select All is the one case that breaks out of the switch instead of
                    // returning, so it reaches the Focus call below and the new selection shows in
                    // the focused list.
                    foreach (ListViewItem lvi in this.lvScenarioFiles.Items)
                        lvi.Selected = true;
                    break;

                case "mnuRenameScenario":
                    RenameScenario();
                    return;

                case "mnuCopyScenario":
                    CopyScenario();
                    return;

                case "mnuExportScenario":
                    ExportScenarioFiles();
                    return;

                case "mnuImportScenario":
                    ImportScenarioFiles();
                    return;

                case "mnuOpen":
                    OpenScenarios();
                    return;

                case "mnuCancelAction":
                    cmOpen.Close();
                    return;

                default:
                    return;
            }
            // Every other case returns before this line.
            this.lvScenarioFiles.Focus();
        }
    }
}
