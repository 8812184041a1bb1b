namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using Mitanor.Controls.CommonForms;
    using System.ComponentModel;
    using System.Drawing;
    using Janus.Windows.EditControls;
    using Janus.Windows.UI.CommandBars;
    using Janus.Windows.UI.Dock;
    using Janus.Windows.UI.Tab;
    using Mitanor.MelnoRen.PaseoObjects;
    using Mitanor.Controls.Toolbox;

    public class frmFileExchange : frmBase
    {
        private ListView currentListView;
        private FileExchangeMode exchange;
        private string scenarioID;
        private FileExchangeList filesList;
        private UIGroupBox uiBackground;
        private UITab uiTabFileExchange;
        private UITabPage uiTabPagePut;
        private UITabPage uiTabPageGet;
        private ImageList ilToolbar;
        private UICommandManager uiCommandMgr;
        private UICommand mnuAdd;
        private UICommand mnuRemove;
        private UICommandBar jcbStandard;
        private UICommand mnuEdit;
        private UIRebar TopRebar1;
        private UIRebar BottomRebar1;
        private UICommand mnuAdd1;
        private UICommand mnuEdit1;
        private UICommand mnuRemove1;
        private UICommand Separator1;
        private UICommand mnuClear1;
        private UICommand mnuClear;
        private UIRebar LeftRebar1;
        private UIRebar RightRebar1;
        private ListView lvFilesToPut;
        private ColumnHeader chSourceFolderPut;
        private ColumnHeader chSourceFilePut;
        private ListView lvFilesToGet;
        private ColumnHeader chSourceFolderGet;
        private ColumnHeader chSourceFileGet;

        private UICommandBar jcbMenu;
        private UICommand mnuFile1;
        private UICommand mnuClose;
        private UICommand mnuFile;
        private UICommand mnuAdd2;
        private UICommand mnuEdit2;
        private UICommand mnuRemove2;
        private UICommand Separator2;
        private UICommand mnuClear2;
        private UICommand Separator3;
        private UICommand mnuClose1;
        private ColumnHeader chTargetFolderPut;
        private ColumnHeader chTargetFilePut;
        private ColumnHeader chTargetFolderGet;
        private ColumnHeader chTargetFileGet;
        private ColumnHeader chDeleteAfterGet;
        private UIContextMenu cmList;
        private UICommand mnuAdd3;
        private UICommand mnuEdit3;
        private UICommand mnuRemove3;
        private UICommand Separator4;
        private UICommand mnuClear3;
        private IContainer components;
        public FileExchangeMode Exchange
        {
            get
            {
                return this.exchange;
            }
            set
            {
                // The context menu follows the active list. It is detached from the old list
                // before the new list and its tab are chosen, so only one list ever carries
                // cmList.
                this.exchange = value;
                if (this.currentListView != null)
                {
                    this.uiCommandMgr.SetContextMenu(this.currentListView, null);
                }
                switch (this.exchange)
                {
                    case FileExchangeMode.Get:
                        this.currentListView = this.lvFilesToGet;
                        this.uiTabFileExchange.SelectedTab = this.uiTabPageGet;
                        break;

                    case FileExchangeMode.Put:
                    default:
                        this.currentListView = this.lvFilesToPut;
                        this.uiTabFileExchange.SelectedTab = this.uiTabPagePut;
                        break;
                }
                this.uiCommandMgr.SetContextMenu(this.currentListView, this.cmList);
            }
        }
        public FileExchangeList FilesList
        {
            get
            {
                return this.filesList;
            }
            set
            {
                this.filesList = value;
            }
        }
        public frmFileExchange(FileExchangeMode exchange, string scenarioID, FileExchangeList list)
        {
            // InitializeText clears both lists, so it must run before LoadFileExchangeList.
            // ControlMenusState reads currentListView, so Exchange must be set before it.
            this.InitializeComponent();
            this.InitializeText();
            this.scenarioID = scenarioID;
            this.filesList = list;
            this.LoadFileExchangeList();
            // LoadFileExchangeList leaves the mode on Put; this restores the mode the caller asked
            // for.
            this.Exchange = exchange;
            this.ControlMenusState();
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms.frmFileExchange));
            this.uiBackground = new Janus.Windows.EditControls.UIGroupBox();
            this.uiTabFileExchange = new Janus.Windows.UI.Tab.UITab();
            this.uiTabPagePut = new Janus.Windows.UI.Tab.UITabPage();
            this.lvFilesToPut = new System.Windows.Forms.ListView();
            this.chSourceFolderPut = new System.Windows.Forms.ColumnHeader();
            this.chSourceFilePut = new System.Windows.Forms.ColumnHeader();
            this.chTargetFolderPut = new System.Windows.Forms.ColumnHeader();
            this.chTargetFilePut = new System.Windows.Forms.ColumnHeader();
            this.uiTabPageGet = new Janus.Windows.UI.Tab.UITabPage();
            this.lvFilesToGet = new System.Windows.Forms.ListView();
            this.chSourceFolderGet = new System.Windows.Forms.ColumnHeader();
            this.chSourceFileGet = new System.Windows.Forms.ColumnHeader();
            this.chTargetFolderGet = new System.Windows.Forms.ColumnHeader();
            this.chTargetFileGet = new System.Windows.Forms.ColumnHeader();
            this.chDeleteAfterGet = new System.Windows.Forms.ColumnHeader();
            this.ilToolbar = new System.Windows.Forms.ImageList(this.components);
            this.uiCommandMgr = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
            this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.jcbMenu = new Janus.Windows.UI.CommandBars.UICommandBar();
            this.mnuFile1 = new Janus.Windows.UI.CommandBars.UICommand("mnuFile");
            this.jcbStandard = new Janus.Windows.UI.CommandBars.UICommandBar();
            this.mnuAdd1 = new Janus.Windows.UI.CommandBars.UICommand("mnuAdd");
            this.mnuEdit1 = new Janus.Windows.UI.CommandBars.UICommand("mnuEdit");
            this.mnuRemove1 = new Janus.Windows.UI.CommandBars.UICommand("mnuRemove");
            this.Separator1 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuClear1 = new Janus.Windows.UI.CommandBars.UICommand("mnuClear");
            this.mnuAdd = new Janus.Windows.UI.CommandBars.UICommand("mnuAdd");
            this.mnuClear = new Janus.Windows.UI.CommandBars.UICommand("mnuClear");
            this.mnuEdit = new Janus.Windows.UI.CommandBars.UICommand("mnuEdit");
            this.mnuRemove = new Janus.Windows.UI.CommandBars.UICommand("mnuRemove");
            this.mnuClose = new Janus.Windows.UI.CommandBars.UICommand("mnuClose");
            this.mnuFile = new Janus.Windows.UI.CommandBars.UICommand("mnuFile");
            this.mnuAdd2 = new Janus.Windows.UI.CommandBars.UICommand("mnuAdd");
            this.mnuEdit2 = new Janus.Windows.UI.CommandBars.UICommand("mnuEdit");
            this.mnuRemove2 = new Janus.Windows.UI.CommandBars.UICommand("mnuRemove");
            this.Separator2 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuClear2 = new Janus.Windows.UI.CommandBars.UICommand("mnuClear");
            this.Separator3 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuClose1 = new Janus.Windows.UI.CommandBars.UICommand("mnuClose");
            this.cmList = new Janus.Windows.UI.CommandBars.UIContextMenu();
            this.mnuAdd3 = new Janus.Windows.UI.CommandBars.UICommand("mnuAdd");
            this.mnuEdit3 = new Janus.Windows.UI.CommandBars.UICommand("mnuEdit");
            this.mnuRemove3 = new Janus.Windows.UI.CommandBars.UICommand("mnuRemove");
            this.Separator4 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuClear3 = new Janus.Windows.UI.CommandBars.UICommand("mnuClear");
            this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            ((System.ComponentModel.ISupportInitialize)(this.uiBackground)).BeginInit();
            this.uiBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiTabFileExchange)).BeginInit();
            this.uiTabFileExchange.SuspendLayout();
            this.uiTabPagePut.SuspendLayout();
            this.uiTabPageGet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandMgr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jcbMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jcbStandard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
            this.TopRebar1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(500, 390);
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new System.Drawing.Point(404, 390);
            // 
            // uiBackground
            // 
            this.uiBackground.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.Panel;
            this.uiBackground.Controls.Add(this.uiTabFileExchange);
            this.uiBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiBackground.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
            this.uiBackground.Location = new System.Drawing.Point(0, 50);
            this.uiBackground.Name = "uiBackground";
            this.uiBackground.Size = new System.Drawing.Size(592, 373);
            this.uiBackground.TabIndex = 22;
            this.uiBackground.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // uiTabFileExchange
            // 
            this.uiTabFileExchange.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right));
            this.uiTabFileExchange.Controls.Add(this.uiTabPagePut);
            this.uiTabFileExchange.Controls.Add(this.uiTabPageGet);
            this.uiTabFileExchange.ImageList = this.ilToolbar;
            this.uiTabFileExchange.Location = new System.Drawing.Point(0, 0);
            this.uiTabFileExchange.Name = "uiTabFileExchange";
            this.uiTabFileExchange.ShowFocusRectangle = false;
            this.uiTabFileExchange.Size = new System.Drawing.Size(592, 334);
            this.uiTabFileExchange.TabIndex = 22;
            this.uiTabFileExchange.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
            this.uiTabPagePut,
            this.uiTabPageGet});
            this.uiTabFileExchange.TabsStateStyles.SelectedFormatStyle.FontBold = Janus.Windows.UI.TriState.True;
            this.uiTabFileExchange.VisualStyle = Janus.Windows.UI.Tab.TabVisualStyle.Wizard;
            this.uiTabFileExchange.SelectedTabChanged += new Janus.Windows.UI.Tab.TabEventHandler(this.uiTabFileExchange_SelectedTabChanged);
            // 
            // uiTabPagePut
            // 
            this.uiTabPagePut.Controls.Add(this.lvFilesToPut);
            this.uiTabPagePut.ImageIndex = 6;
            this.uiTabPagePut.Location = new System.Drawing.Point(1, 23);
            this.uiTabPagePut.Name = "uiTabPagePut";
            this.uiTabPagePut.Size = new System.Drawing.Size(590, 310);
            this.uiTabPagePut.TabIndex = 0;
            this.uiTabPagePut.Text = "<Put>";
            // 
            // lvFilesToPut
            // 
            this.lvFilesToPut.BackColor = System.Drawing.Color.Honeydew;
            this.lvFilesToPut.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvFilesToPut.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chSourceFolderPut,
            this.chSourceFilePut,
            this.chTargetFolderPut,
            this.chTargetFilePut});
            this.lvFilesToPut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvFilesToPut.FullRowSelect = true;
            this.lvFilesToPut.GridLines = true;
            this.lvFilesToPut.LabelWrap = false;
            this.lvFilesToPut.Location = new System.Drawing.Point(0, 0);
            this.lvFilesToPut.Name = "lvFilesToPut";
            this.lvFilesToPut.Size = new System.Drawing.Size(590, 310);
            this.lvFilesToPut.TabIndex = 0;
            this.lvFilesToPut.UseCompatibleStateImageBehavior = false;
            this.lvFilesToPut.View = System.Windows.Forms.View.Details;
            this.lvFilesToPut.DoubleClick += new System.EventHandler(this.currentListview_DoubleClick);
            this.lvFilesToPut.Click += new System.EventHandler(this.currentListview_Click);
            // 
            // chSourceFolderPut
            // 
            this.chSourceFolderPut.Text = "<Source Folder>";
            this.chSourceFolderPut.Width = 130;
            // 
            // chSourceFilePut
            // 
            this.chSourceFilePut.Text = "<Source File>";
            this.chSourceFilePut.Width = 130;
            // 
            // chTargetFolderPut
            // 
            this.chTargetFolderPut.Text = "<Target Folder>";
            this.chTargetFolderPut.Width = 130;
            // 
            // chTargetFilePut
            // 
            this.chTargetFilePut.Text = "<Target File>";
            this.chTargetFilePut.Width = 130;
            // 
            // uiTabPageGet
            // 
            this.uiTabPageGet.Controls.Add(this.lvFilesToGet);
            this.uiTabPageGet.ImageIndex = 5;
            this.uiTabPageGet.Location = new System.Drawing.Point(1, 23);
            this.uiTabPageGet.Name = "uiTabPageGet";
            this.uiTabPageGet.Size = new System.Drawing.Size(590, 310);
            this.uiTabPageGet.TabIndex = 1;
            this.uiTabPageGet.Text = "<Get>";
            // 
            // lvFilesToGet
            // 
            this.lvFilesToGet.BackColor = System.Drawing.Color.AliceBlue;
            this.lvFilesToGet.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvFilesToGet.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chSourceFolderGet,
            this.chSourceFileGet,
            this.chTargetFolderGet,
            this.chTargetFileGet,
            this.chDeleteAfterGet});
            this.lvFilesToGet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvFilesToGet.FullRowSelect = true;
            this.lvFilesToGet.GridLines = true;
            this.lvFilesToGet.Location = new System.Drawing.Point(0, 0);
            this.lvFilesToGet.Name = "lvFilesToGet";
            this.lvFilesToGet.Size = new System.Drawing.Size(590, 310);
            this.lvFilesToGet.TabIndex = 1;
            this.lvFilesToGet.UseCompatibleStateImageBehavior = false;
            this.lvFilesToGet.View = System.Windows.Forms.View.Details;
            this.lvFilesToGet.DoubleClick += new System.EventHandler(this.currentListview_DoubleClick);
            this.lvFilesToGet.Click += new System.EventHandler(this.currentListview_Click);
            // 
            // chSourceFolderGet
            // 
            this.chSourceFolderGet.Text = "<Source Folder>";
            this.chSourceFolderGet.Width = 130;
            // 
            // chSourceFileGet
            // 
            this.chSourceFileGet.Text = "<Source File>";
            this.chSourceFileGet.Width = 130;
            // 
            // chTargetFolderGet
            // 
            this.chTargetFolderGet.Text = "<Target Folder>";
            this.chTargetFolderGet.Width = 130;
            // 
            // chTargetFileGet
            // 
            this.chTargetFileGet.Text = "<Target File>";
            this.chTargetFileGet.Width = 130;
            // 
            // chDeleteAfterGet
            // 
            this.chDeleteAfterGet.Text = "<Delete After Get>";
            this.chDeleteAfterGet.Width = 200;
            // 
            // ilToolbar
            // 
            this.ilToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilToolbar.ImageStream")));
            this.ilToolbar.TransparentColor = System.Drawing.Color.Transparent;
            this.ilToolbar.Images.SetKeyName(0, "Add");
            this.ilToolbar.Images.SetKeyName(1, "Clear");
            this.ilToolbar.Images.SetKeyName(2, "Edit");
            this.ilToolbar.Images.SetKeyName(3, "Remove");
            this.ilToolbar.Images.SetKeyName(4, "File Exchange");
            this.ilToolbar.Images.SetKeyName(5, "Get");
            this.ilToolbar.Images.SetKeyName(6, "Put");
            // 
            // uiCommandMgr
            // 
            this.uiCommandMgr.BottomRebar = this.BottomRebar1;
            this.uiCommandMgr.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this.jcbMenu,
            this.jcbStandard});
            this.uiCommandMgr.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuAdd,
            this.mnuClear,
            this.mnuEdit,
            this.mnuRemove,
            this.mnuClose,
            this.mnuFile});
            this.uiCommandMgr.ContainerControl = this;
            this.uiCommandMgr.ContextMenus.AddRange(new Janus.Windows.UI.CommandBars.UIContextMenu[] {
            this.cmList});
            this.uiCommandMgr.Id = new System.Guid("29869684-6d8a-46c1-b651-36f58365a435");
            this.uiCommandMgr.ImageList = this.ilToolbar;
            this.uiCommandMgr.LeftRebar = this.LeftRebar1;
            this.uiCommandMgr.RightRebar = this.RightRebar1;
            this.uiCommandMgr.TopRebar = this.TopRebar1;
            this.uiCommandMgr.CommandClick += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.uiCommandMgr_CommandClick);
            // 
            // BottomRebar1
            // 
            this.BottomRebar1.CommandManager = this.uiCommandMgr;
            this.BottomRebar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomRebar1.Location = new System.Drawing.Point(0, 425);
            this.BottomRebar1.Name = "BottomRebar1";
            this.BottomRebar1.Size = new System.Drawing.Size(594, 0);
            this.BottomRebar1.TabIndex = 26;
            // 
            // jcbMenu
            // 
            this.jcbMenu.CommandBarType = Janus.Windows.UI.CommandBars.CommandBarType.Menu;
            this.jcbMenu.CommandManager = this.uiCommandMgr;
            this.jcbMenu.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuFile1});
            this.jcbMenu.Key = "jcbMenu";
            this.jcbMenu.Location = new System.Drawing.Point(0, 0);
            this.jcbMenu.LockCommandBar = Janus.Windows.UI.InheritableBoolean.True;
            this.jcbMenu.Name = "jcbMenu";
            this.jcbMenu.RowIndex = 0;
            this.jcbMenu.Size = new System.Drawing.Size(592, 24);
            this.jcbMenu.TabIndex = 1;
            this.jcbMenu.Text = "<jcbMenu>";
            // 
            // mnuFile1
            // 
            this.mnuFile1.Key = "mnuFile";
            this.mnuFile1.Name = "mnuFile1";
            // 
            // jcbStandard
            // 
            this.jcbStandard.CommandManager = this.uiCommandMgr;
            this.jcbStandard.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuAdd1,
            this.mnuEdit1,
            this.mnuRemove1,
            this.Separator1,
            this.mnuClear1});
            this.jcbStandard.CommandsStyle = Janus.Windows.UI.CommandBars.CommandStyle.ToolbarNoDropDown;
            this.jcbStandard.Key = "jcbStandard";
            this.jcbStandard.Location = new System.Drawing.Point(0, 24);
            this.jcbStandard.Name = "jcbStandard";
            this.jcbStandard.RowIndex = 1;
            this.jcbStandard.Size = new System.Drawing.Size(214, 26);
            this.jcbStandard.TabIndex = 0;
            this.jcbStandard.Text = "<jcbStandard>";
            // 
            // mnuAdd1
            // 
            this.mnuAdd1.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Standard;
            this.mnuAdd1.Key = "mnuAdd";
            this.mnuAdd1.Name = "mnuAdd1";
            // 
            // mnuEdit1
            // 
            this.mnuEdit1.Key = "mnuEdit";
            this.mnuEdit1.Name = "mnuEdit1";
            // 
            // mnuRemove1
            // 
            this.mnuRemove1.Key = "mnuRemove";
            this.mnuRemove1.Name = "mnuRemove1";
            // 
            // Separator1
            // 
            this.Separator1.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator1.Key = "Separator";
            this.Separator1.Name = "Separator1";
            // 
            // mnuClear1
            // 
            this.mnuClear1.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Standard;
            this.mnuClear1.Key = "mnuClear";
            this.mnuClear1.Name = "mnuClear1";
            // 
            // mnuAdd
            // 
            this.mnuAdd.ImageIndex = 0;
            this.mnuAdd.Key = "mnuAdd";
            this.mnuAdd.Name = "mnuAdd";
            this.mnuAdd.Shortcut = System.Windows.Forms.Shortcut.Ins;
            this.mnuAdd.Text = "<Add>";
            // 
            // mnuClear
            // 
            this.mnuClear.ImageIndex = 1;
            this.mnuClear.Key = "mnuClear";
            this.mnuClear.Name = "mnuClear";
            this.mnuClear.Text = "<Clear>";
            // 
            // mnuEdit
            // 
            this.mnuEdit.ImageIndex = 2;
            this.mnuEdit.Key = "mnuEdit";
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Text = "<Edit>";
            // 
            // mnuRemove
            // 
            this.mnuRemove.ImageIndex = 3;
            this.mnuRemove.Key = "mnuRemove";
            this.mnuRemove.Name = "mnuRemove";
            this.mnuRemove.Shortcut = System.Windows.Forms.Shortcut.Del;
            this.mnuRemove.Text = "<Remove>";
            // 
            // mnuClose
            // 
            this.mnuClose.Key = "mnuClose";
            this.mnuClose.Name = "mnuClose";
            this.mnuClose.Text = "<Close>";
            // 
            // mnuFile
            // 
            this.mnuFile.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuAdd2,
            this.mnuEdit2,
            this.mnuRemove2,
            this.Separator2,
            this.mnuClear2,
            this.Separator3,
            this.mnuClose1});
            this.mnuFile.Key = "mnuFile";
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Text = "<File>";
            // 
            // mnuAdd2
            // 
            this.mnuAdd2.Key = "mnuAdd";
            this.mnuAdd2.Name = "mnuAdd2";
            // 
            // mnuEdit2
            // 
            this.mnuEdit2.Key = "mnuEdit";
            this.mnuEdit2.Name = "mnuEdit2";
            // 
            // mnuRemove2
            // 
            this.mnuRemove2.Key = "mnuRemove";
            this.mnuRemove2.Name = "mnuRemove2";
            // 
            // Separator2
            // 
            this.Separator2.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator2.Key = "Separator";
            this.Separator2.Name = "Separator2";
            // 
            // mnuClear2
            // 
            this.mnuClear2.Key = "mnuClear";
            this.mnuClear2.Name = "mnuClear2";
            // 
            // Separator3
            // 
            this.Separator3.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator3.Key = "Separator";
            this.Separator3.Name = "Separator3";
            // 
            // mnuClose1
            // 
            this.mnuClose1.Key = "mnuClose";
            this.mnuClose1.Name = "mnuClose1";
            // 
            // cmList
            // 
            this.cmList.CommandManager = this.uiCommandMgr;
            this.cmList.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuAdd3,
            this.mnuEdit3,
            this.mnuRemove3,
            this.Separator4,
            this.mnuClear3});
            this.cmList.Key = "cmList";
            this.cmList.Popup += new System.EventHandler(this.cmList_Popup);
            // 
            // mnuAdd3
            // 
            this.mnuAdd3.Key = "mnuAdd";
            this.mnuAdd3.Name = "mnuAdd3";
            // 
            // mnuEdit3
            // 
            this.mnuEdit3.Key = "mnuEdit";
            this.mnuEdit3.Name = "mnuEdit3";
            // 
            // mnuRemove3
            // 
            this.mnuRemove3.Key = "mnuRemove";
            this.mnuRemove3.Name = "mnuRemove3";
            // 
            // Separator4
            // 
            this.Separator4.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator4.Key = "Separator";
            this.Separator4.Name = "Separator4";
            // 
            // mnuClear3
            // 
            this.mnuClear3.Key = "mnuClear";
            this.mnuClear3.Name = "mnuClear3";
            // 
            // LeftRebar1
            // 
            this.LeftRebar1.CommandManager = this.uiCommandMgr;
            this.LeftRebar1.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftRebar1.Location = new System.Drawing.Point(0, 26);
            this.LeftRebar1.Name = "LeftRebar1";
            this.LeftRebar1.Size = new System.Drawing.Size(0, 399);
            this.LeftRebar1.TabIndex = 24;
            // 
            // RightRebar1
            // 
            this.RightRebar1.CommandManager = this.uiCommandMgr;
            this.RightRebar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.RightRebar1.Location = new System.Drawing.Point(594, 26);
            this.RightRebar1.Name = "RightRebar1";
            this.RightRebar1.Size = new System.Drawing.Size(0, 399);
            this.RightRebar1.TabIndex = 25;
            // 
            // TopRebar1
            // 
            this.TopRebar1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this.jcbStandard,
            this.jcbMenu});
            this.TopRebar1.CommandManager = this.uiCommandMgr;
            this.TopRebar1.Controls.Add(this.jcbStandard);
            this.TopRebar1.Controls.Add(this.jcbMenu);
            this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopRebar1.Location = new System.Drawing.Point(0, 0);
            this.TopRebar1.Name = "TopRebar1";
            this.TopRebar1.Size = new System.Drawing.Size(592, 50);
            this.TopRebar1.TabIndex = 23;
            // 
            // frmFileExchange
            // 
            this.ClientSize = new System.Drawing.Size(592, 423);
            this.Controls.Add(this.uiBackground);
            this.Controls.Add(this.TopRebar1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmFileExchange";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "<Files Exchange>";
            this.Controls.SetChildIndex(this.TopRebar1, 0);
            this.Controls.SetChildIndex(this.uiBackground, 0);
            this.Controls.SetChildIndex(this.btnAccept, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.uiBackground)).EndInit();
            this.uiBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiTabFileExchange)).EndInit();
            this.uiTabFileExchange.ResumeLayout(false);
            this.uiTabPagePut.ResumeLayout(false);
            this.uiTabPageGet.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandMgr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jcbMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jcbStandard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
            this.TopRebar1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// The new row goes into whichever list is current, in the mode shown on the active tab.
        /// </summary>
        private void AddFileExchange()
        {
            frmInsertFileExchange frm = new frmInsertFileExchange(this.exchange, this.scenarioID);
            DialogResult dr = frm.ShowDialog();
            if (dr == DialogResult.OK)
            {
                this.AddFileExchangeItem(frm.SourceFolder, frm.SourceFile, frm.TargetFolder, frm.TargetFile, frm.DeleteAfterGet);
            }
        }
        private void AddFileExchangeItem(string sourceFolder, string sourceFile, string targetFolder, string targetFile, bool deleteAfterGet)
        {
            // The column order is source folder, source file, target folder, target file, then
            // delete flag on Get rows only. EditFileExchange and btnAccept_Click read sub-items by
            // these indexes.
            ListViewItem itm = new ListViewItem(sourceFolder);
            itm.SubItems.Add(sourceFile);
            itm.SubItems.Add(targetFolder);
            itm.SubItems.Add(targetFile);
            if (this.exchange == FileExchangeMode.Get)
                itm.SubItems.Add(ControlTools.ConvertToYesNo(deleteAfterGet));
            this.currentListView.Items.Add(itm);
        }
        /// <summary>
        /// Edit and Remove need exactly one selected row. A multi-row selection disables Remove
        /// even though RemoveItems can handle many, while Add and Clear stay enabled.
        /// </summary>
        private void ControlMenusState()
        {
            if (currentListView.SelectedItems.Count == 1)
            {
                mnuEdit.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                mnuRemove.Enabled = Janus.Windows.UI.InheritableBoolean.True;
            }
            else
            {
                mnuEdit.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                mnuRemove.Enabled = Janus.Windows.UI.InheritableBoolean.False;
            }
        }
        private void EditFileExchange(ListViewItem itm)
        {
            frmInsertFileExchange frm = new frmInsertFileExchange(exchange, scenarioID);
            frm.SourceFolder = itm.Text;
            frm.SourceFile = itm.SubItems[1].Text;
            frm.TargetFolder = itm.SubItems[2].Text;
            frm.TargetFile = itm.SubItems[3].Text;
            // Only Get rows have a fifth sub-item; a row without one starts with the delete flag
            // off.
            if (itm.SubItems.Count > 4)
                frm.DeleteAfterGet = ControlTools.ConvertToTrueFalse(itm.SubItems[4].Text);
            else
                frm.DeleteAfterGet = false;
            DialogResult dr = frm.ShowDialog();
            if (dr == DialogResult.OK)
            {
                itm.Text = frm.SourceFolder;
                itm.SubItems[1].Text = frm.SourceFile;
                itm.SubItems[2].Text = frm.TargetFolder;
                itm.SubItems[3].Text = frm.TargetFile;
                if (itm.SubItems.Count > 4)
                    itm.SubItems[4].Text = ControlTools.ConvertToYesNo(frm.DeleteAfterGet);
                else
                    itm.SubItems.Add(ControlTools.ConvertToYesNo(frm.DeleteAfterGet));
                itm.Tag = "edited";
            }
        }
        private void InitializeText()
        {
            jcbStandard.Text = resMgr.GetRessource("ScenarioDesigner.Menus.CommandBarStandard");
            jcbMenu.Text = resMgr.GetRessource("ScenarioDesigner.Menus.CommandBarMenu");
            this.Text = resMgr.GetRessource("ScenarioDesigner.FileExchange");
            // Menus.
            mnuFile.Text = resMgr.GetRessource("ScenarioDesigner.Menus.File");
            mnuAdd.Text  = resMgr.GetRessource("ScenarioDesigner.Add");
            mnuClear.Text = resMgr.GetRessource("ScenarioDesigner.Menus.DeleteAll");
            mnuClose.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Close");
            mnuEdit.Text = resMgr.GetRessource("ScenarioDesigner.Modify");
            mnuRemove.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Delete");
            ControlTools.PopulateCommandManagerToolTipText(uiCommandMgr);
            this.chSourceFilePut.Text = resMgr.GetRessource("ScenarioDesigner.FileExchange.SourceFile");
            this.chSourceFolderPut.Text = resMgr.GetRessource("ScenarioDesigner.FileExchange.SourceFolder");
            this.chTargetFilePut.Text = resMgr.GetRessource("ScenarioDesigner.FileExchange.TargetFile");
            this.chTargetFolderPut.Text = resMgr.GetRessource("ScenarioDesigner.FileExchange.TargetFolder");
            this.chTargetFileGet.Text = resMgr.GetRessource("ScenarioDesigner.FileExchange.TargetFile");
            this.chTargetFolderGet.Text = resMgr.GetRessource("ScenarioDesigner.FileExchange.TargetFolder");
            this.chSourceFileGet.Text = resMgr.GetRessource("ScenarioDesigner.FileExchange.SourceFile");
            this.chSourceFolderGet.Text = resMgr.GetRessource("ScenarioDesigner.FileExchange.SourceFolder");
            this.chDeleteAfterGet.Text = resMgr.GetRessource("ScenarioDesigner.FileExchange.DeleteAfterGet");
            this.uiTabPageGet.Text = resMgr.GetRessource("ScenarioDesigner.FileExchange.Get");
            this.uiTabPagePut.Text = resMgr.GetRessource("ScenarioDesigner.FileExchange.Put");
            this.lvFilesToGet.Items.Clear();
            this.lvFilesToPut.Items.Clear();
        }
        private void LoadFileExchangeList()
        {
            lvFilesToGet.Items.Clear();
            lvFilesToPut.Items.Clear();
            // AddFileExchangeItem adds to currentListView and adds the fifth column only in Get
            // mode. So the mode must be switched to Get before the Get entries are loaded, and to
            // Put before the Put entries.
            this.Exchange = FileExchangeMode.Get;
            foreach (Mitanor.MelnoRen.PaseoObjects.File file in filesList.GetList)
            {
                AddFileExchangeItem(
                    Path.GetDirectoryName(file.SourcePath),
                    Path.GetFileName(file.SourcePath),
                    Path.GetDirectoryName(file.TargetPath),
                    Path.GetFileName(file.TargetPath),
                    file.DeleteAfterGet);
            }
            this.Exchange = FileExchangeMode.Put;
            foreach (Mitanor.MelnoRen.PaseoObjects.File file in filesList.PutList)
            {
                AddFileExchangeItem(
                    Path.GetDirectoryName(file.SourcePath), 
                    Path.GetFileName(file.SourcePath), 
                    Path.GetDirectoryName(file.TargetPath),
                    Path.GetFileName(file.TargetPath),
                    file.DeleteAfterGet);
            }
        }
        private void RemoveItems()
        {
            DialogResult dr = MessageBox.Show(
                resMgr.GetRessource("ScenarioDesigner.Messages.GenericDeleteConfirmation"),
                Application.ProductName,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
            if (dr == DialogResult.Yes)
            {
                // Selected items are copied out first because removing from Items also changes
                // SelectedItems while it is being walked.
                ListViewItem[] items = new ListViewItem[this.currentListView.SelectedItems.Count];
                this.currentListView.SelectedItems.CopyTo(items, 0);
                foreach (ListViewItem itm in items)
                {
                    currentListView.Items.Remove(itm);
                }
            }
        }
        protected override void Dispose(bool disposing)
        {
            // This disposes the image list and command manager created on the components
            // container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        public override void btnAccept_Click(object sender, EventArgs e)
        {
            // The wait cursor is reset in finally, so it also clears after an error or a cancel.
            base.Cursor = Cursors.WaitCursor;
            try
            {
                // The Get list is rebuilt entirely from the rows. Nothing from the old list
                // survives.
                this.filesList.GetList.Clear();
                foreach (ListViewItem itm in this.lvFilesToGet.Items)
                {
                    // Paths are rebuilt from the folder and file columns, e.g. "C:\in" and "a.txt"
                    // give "C:\in\a.txt". Loading splits them again with GetDirectoryName and
                    // GetFileName.
                    Mitanor.MelnoRen.PaseoObjects.File file = new Mitanor.MelnoRen.PaseoObjects.File(
                        itm.Index.ToString(),
                        System.IO.Path.Combine(itm.Text, itm.SubItems[1].Text),
                        System.IO.Path.Combine(itm.SubItems[2].Text, itm.SubItems[3].Text),
                        PaseoFileType.Binary, ":",false);
                    // Every Get row has a fifth sub-item, because Get rows are only added while
                    // the mode is Get.
                    file.DeleteAfterGet = ControlTools.ConvertToTrueFalse(itm.SubItems[4].Text);
                    this.filesList.GetList.Add(file);
                }
                foreach (ListViewItem itm in this.lvFilesToPut.Items)
                {
                    Mitanor.MelnoRen.PaseoObjects.File file = new Mitanor.MelnoRen.PaseoObjects.File(
                        itm.Index.ToString(),
                        System.IO.Path.Combine(itm.Text, itm.SubItems[1].Text),
                        System.IO.Path.Combine(itm.SubItems[2].Text, itm.SubItems[3].Text),
                        PaseoFileType.Binary, ":",false);
                    // The Put list is matched by ID, and the ID is the row index as a string. So a
                    // row's identity is its position: removing a row shifts every later row onto
                    // the stored entry of the one before it.
                    Mitanor.MelnoRen.PaseoObjects.File currentFile = this.filesList.PutList[file.ID];
                    // The content is reloaded through the progress dialog when there is no stored
                    // entry for this ID or its source path differs. Otherwise the entry already
                    // loaded is kept and its data carried over.
                    if (currentFile == null || (currentFile != null && currentFile.SourcePath != file.SourcePath))
                    {
                        if (currentFile != null)
                            filesList.PutList.Remove(currentFile);
                        frmProgress progressForm = new frmProgress(file.SourcePath);
                        progressForm.OnLoadingFinished += new frmProgress.LoadingFinishedEventHandler(progressForm_OnLoadingFinished);
                        DialogResult dr = progressForm.ShowDialog();
                        if (dr == DialogResult.OK)
                        {
                            file.Data = progressForm.OutputString;
                            this.filesList.PutList.Add(file);
                        }
                        else
                        {
                            MessageBox.Show(
                                resMgr.GetRessource("Common.Messages.OperationCanceled"),
                                Application.ProductName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                            // A cancel returns before Accept, so the dialog stays open. The Get
                            // list and any Put entries handled before this row keep their new
                            // state.
                            return;
                        }
                    }
                    else if (currentFile != null || currentFile.TargetPath != file.TargetPath)
                    {
                        filesList.PutList.Remove(currentFile);
                        file.Data = currentFile.Data;
                        this.filesList.PutList.Add(file);
                    }
                }
                // Each remaining row holds the entry named by its index, so an entry whose ID is
                // not the index of a row belonged to a removed row.
                for (int i = this.filesList.PutList.Count - 1; i >= 0; i--)
                {
                    int row;
                    if (!int.TryParse(this.filesList.PutList[i].ID, out row) || row >= this.lvFilesToPut.Items.Count)
                        this.filesList.PutList.RemoveAt(i);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // As after a cancel, the dialog stays open and is not accepted.
                return;
            }
            finally
            {
                base.Cursor = Cursors.Default;
            }
            base.Accept();
        }
        private void cmList_Popup(object sender, EventArgs e)
        {
            // The menu state is refreshed before the context menu opens, since the selection may
            // have changed without a click.
            ControlMenusState();
        }
        private void currentListview_Click(object sender, EventArgs e)
        {
            ControlMenusState();
        }
        private void currentListview_DoubleClick(object sender, EventArgs e)
        {
            // A double-click edits only when exactly one row is selected.
            if (currentListView.SelectedItems.Count == 1)
                EditFileExchange(currentListView.SelectedItems[0]);
        }
        private void uiTabFileExchange_SelectedTabChanged(object sender, TabEventArgs e)
        {
            // Any page other than the Put page is treated as Get.
            if (e.Page.Equals(this.uiTabPagePut))
                this.Exchange = FileExchangeMode.Put;
            else
                this.Exchange = FileExchangeMode.Get;
            ControlMenusState();
        }
        private void uiCommandMgr_CommandClick(object sender, CommandEventArgs e)
        {
            // The toolbar, menu and context menu each hold their own copies of a command with the
            // same Key. Switching on Key routes all copies here.
            switch (e.Command.Key)
            {
                case "mnuAdd":
                    this.AddFileExchange();
                    break;
                case "mnuClear":
                    // Clear works by selecting every row and going through RemoveItems, so it asks
                    // for the same confirmation. Answering No leaves all rows selected.
                    foreach (ListViewItem itm in currentListView.Items)
                    {
                        itm.Selected = true;
                    }
                    RemoveItems();
                    break;
                case "mnuClose":
                    this.Cancel();
                    break;
                case "mnuEdit":
                    if (this.currentListView.SelectedItems.Count == 1)
                    {
                        EditFileExchange(currentListView.SelectedItems[0]);
                    }
                    break;
                case "mnuRemove":
                    RemoveItems();
                    break;
            }
        }
        private void progressForm_OnLoadingFinished(object sender, EventArgs e)
        {
        }

    }
}
