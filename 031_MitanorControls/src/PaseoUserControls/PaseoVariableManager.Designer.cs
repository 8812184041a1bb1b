namespace Mitanor.Controls.PaseoUserControls
{
    partial class PaseoVariableManager
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PaseoVariableManager));
            Janus.Windows.UI.CommandBars.UICommandCategory uiCommandCategory1 = new Janus.Windows.UI.CommandBars.UICommandCategory();
            Janus.Windows.UI.CommandBars.UICommandCategory uiCommandCategory2 = new Janus.Windows.UI.CommandBars.UICommandCategory();
            Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel1 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
            Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel2 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
            Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel3 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("<Scenario>");
            this.ilVariables = new System.Windows.Forms.ImageList(this.components);
            this.ilToolbar = new System.Windows.Forms.ImageList(this.components);
            this.uiCommandMgr = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
            this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.jcbMenu = new Janus.Windows.UI.CommandBars.UICommandBar();
            this.mnuVariable1 = new Janus.Windows.UI.CommandBars.UICommand("mnuVariable");
            this.mnuEdit1 = new Janus.Windows.UI.CommandBars.UICommand("mnuEdit");
            this.jcbStandard = new Janus.Windows.UI.CommandBars.UICommandBar();
            this.mnuNewVariable2 = new Janus.Windows.UI.CommandBars.UICommand("mnuNewVariable");
            this.Separator4 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuRenameVariable2 = new Janus.Windows.UI.CommandBars.UICommand("mnuRenameVariable");
            this.mnuDeleteVariable2 = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteVariable");
            this.Separator5 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuRefresh2 = new Janus.Windows.UI.CommandBars.UICommand("mnuRefresh");
            this.Separator6 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuAutoArrangeColumns1 = new Janus.Windows.UI.CommandBars.UICommand("mnuAutoArrangeColumns");
            this.Separator7 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuCut2 = new Janus.Windows.UI.CommandBars.UICommand("mnuCut");
            this.mnuCopy2 = new Janus.Windows.UI.CommandBars.UICommand("mnuCopy");
            this.mnuPaste2 = new Janus.Windows.UI.CommandBars.UICommand("mnuPasteVar");
            this.Separator8 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuVariableFilter1 = new Janus.Windows.UI.CommandBars.UICommand("mnuVariableFilter");
            this.mnuVariableTypeFilter1 = new Janus.Windows.UI.CommandBars.UICommand("mnuVariableTypeFilter");
            this.mnuAddConstant = new Janus.Windows.UI.CommandBars.UICommand("mnuAddConstant");
            this.mnuAddVariable = new Janus.Windows.UI.CommandBars.UICommand("mnuAddVariable");
            this.mnuAutoArrangeColumns = new Janus.Windows.UI.CommandBars.UICommand("mnuAutoArrangeColumns");
            this.mnuClose = new Janus.Windows.UI.CommandBars.UICommand("mnuClose");
            this.mnuCopy = new Janus.Windows.UI.CommandBars.UICommand("mnuCopy");
            this.mnuCopyValueToInitialization = new Janus.Windows.UI.CommandBars.UICommand("mnuCopyValueToInitialization");
            this.mnuCut = new Janus.Windows.UI.CommandBars.UICommand("mnuCut");
            this.mnuDeleteVariable = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteVariable");
            this.mnuEdit = new Janus.Windows.UI.CommandBars.UICommand("mnuEdit");
            this.mnuCut1 = new Janus.Windows.UI.CommandBars.UICommand("mnuCut");
            this.mnuCopy1 = new Janus.Windows.UI.CommandBars.UICommand("mnuCopy");
            this.mnuPaste1 = new Janus.Windows.UI.CommandBars.UICommand("mnuPasteVar");
            this.Separator1 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuSelectAll1 = new Janus.Windows.UI.CommandBars.UICommand("mnuSelectAll");
            this.mnuInitVariable = new Janus.Windows.UI.CommandBars.UICommand("mnuInitVariable");
            this.mnuNewVariable = new Janus.Windows.UI.CommandBars.UICommand("mnuNewVariable");
            this.mnuAddTextVariable1 = new Janus.Windows.UI.CommandBars.UICommand("mnuAddTextVariable");
            this.mnuAddNumberVariable1 = new Janus.Windows.UI.CommandBars.UICommand("mnuAddNumberVariable");
            this.mnuAddBooleanVariable1 = new Janus.Windows.UI.CommandBars.UICommand("mnuAddBooleanVariable");
            this.mnuAddPasswordVariable1 = new Janus.Windows.UI.CommandBars.UICommand("mnuAddPasswordVariable");
            this.mnuAddDateVariable1 = new Janus.Windows.UI.CommandBars.UICommand("mnuAddDateVariable");
            this.mnuPaste = new Janus.Windows.UI.CommandBars.UICommand("mnuPasteVar");
            this.mnuRefresh = new Janus.Windows.UI.CommandBars.UICommand("mnuRefresh");
            this.mnuRenameVariable = new Janus.Windows.UI.CommandBars.UICommand("mnuRenameVariable");
            this.mnuSelectAll = new Janus.Windows.UI.CommandBars.UICommand("mnuSelectAll");
            this.mnuVariable = new Janus.Windows.UI.CommandBars.UICommand("mnuVariable");
            this.mnuNewVariable1 = new Janus.Windows.UI.CommandBars.UICommand("mnuNewVariable");
            this.mnuRenameVariable1 = new Janus.Windows.UI.CommandBars.UICommand("mnuRenameVariable");
            this.mnuDeleteVariable1 = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteVariable");
            this.Separator2 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuRefresh1 = new Janus.Windows.UI.CommandBars.UICommand("mnuRefresh");
            this.mnuVariableFilter = new Janus.Windows.UI.CommandBars.UICommand("mnuVariableFilter");
            this.mnuVariableTypeFilter = new Janus.Windows.UI.CommandBars.UICommand("mnuVariableTypeFilter");
            this.mnuAddTextVariable = new Janus.Windows.UI.CommandBars.UICommand("mnuAddTextVariable");
            this.mnuAddNumberVariable = new Janus.Windows.UI.CommandBars.UICommand("mnuAddNumberVariable");
            this.mnuAddBooleanVariable = new Janus.Windows.UI.CommandBars.UICommand("mnuAddBooleanVariable");
            this.mnuAddPasswordVariable = new Janus.Windows.UI.CommandBars.UICommand("mnuAddPasswordVariable");
            this.mnuAddDateVariable = new Janus.Windows.UI.CommandBars.UICommand("mnuAddDateVariable");
            this.cmVariable = new Janus.Windows.UI.CommandBars.UIContextMenu();
            this.mnuCut3 = new Janus.Windows.UI.CommandBars.UICommand("mnuCut");
            this.mnuCopy3 = new Janus.Windows.UI.CommandBars.UICommand("mnuCopy");
            this.mnuPaste3 = new Janus.Windows.UI.CommandBars.UICommand("mnuPasteVar");
            this.Separator9 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuDeleteVariable3 = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteVariable");
            this.mnuRenameVariable3 = new Janus.Windows.UI.CommandBars.UICommand("mnuRenameVariable");
            this.Separator11 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuSelectAll2 = new Janus.Windows.UI.CommandBars.UICommand("mnuSelectAll");
            this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.lvVariables = new Mitanor.Controls.ListView.PaseoAdvancedListView();
            this.uiStaBar = new Janus.Windows.UI.StatusBar.UIStatusBar();
            this.uiPanelMgr = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
            this.uiPanelVariables = new Janus.Windows.UI.Dock.UIPanelGroup();
            this.uiPanelTreeview = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanelTreeviewContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.tvScenario = new System.Windows.Forms.TreeView();
            this.uiPanelListview = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanelListviewContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandMgr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jcbMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jcbStandard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmVariable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
            this.TopRebar1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelMgr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelVariables)).BeginInit();
            this.uiPanelVariables.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelTreeview)).BeginInit();
            this.uiPanelTreeview.SuspendLayout();
            this.uiPanelTreeviewContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelListview)).BeginInit();
            this.uiPanelListview.SuspendLayout();
            this.uiPanelListviewContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // ilVariables
            // 
            this.ilVariables.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilVariables.ImageStream")));
            this.ilVariables.TransparentColor = System.Drawing.Color.Transparent;
            this.ilVariables.Images.SetKeyName(0, "All");
            this.ilVariables.Images.SetKeyName(1, "Text");
            this.ilVariables.Images.SetKeyName(2, "Numeric");
            this.ilVariables.Images.SetKeyName(3, "Boolean");
            this.ilVariables.Images.SetKeyName(4, "Password");
            this.ilVariables.Images.SetKeyName(5, "Date");
            this.ilVariables.Images.SetKeyName(6, "System");
            this.ilVariables.Images.SetKeyName(7, "Variable");
            this.ilVariables.Images.SetKeyName(8, "Constant");
            this.ilVariables.Images.SetKeyName(9, "Loop");
            this.ilVariables.Images.SetKeyName(10, "Paseo");
            this.ilVariables.Images.SetKeyName(11, "Process");
            this.ilVariables.Images.SetKeyName(12, "XP_Folder");
            this.ilVariables.Images.SetKeyName(13, "Folder");
            this.ilVariables.Images.SetKeyName(14, "OpenFolder");
            // 
            // ilToolbar
            // 
            this.ilToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilToolbar.ImageStream")));
            this.ilToolbar.TransparentColor = System.Drawing.Color.Transparent;
            this.ilToolbar.Images.SetKeyName(0, "");
            this.ilToolbar.Images.SetKeyName(1, "");
            this.ilToolbar.Images.SetKeyName(2, "");
            this.ilToolbar.Images.SetKeyName(3, "");
            this.ilToolbar.Images.SetKeyName(4, "");
            this.ilToolbar.Images.SetKeyName(5, "");
            this.ilToolbar.Images.SetKeyName(6, "");
            this.ilToolbar.Images.SetKeyName(7, "");
            this.ilToolbar.Images.SetKeyName(8, "");
            this.ilToolbar.Images.SetKeyName(9, "");
            this.ilToolbar.Images.SetKeyName(10, "");
            this.ilToolbar.Images.SetKeyName(11, "text.png");
            this.ilToolbar.Images.SetKeyName(12, "number.png");
            this.ilToolbar.Images.SetKeyName(13, "bool.png");
            this.ilToolbar.Images.SetKeyName(14, "password.png");
            this.ilToolbar.Images.SetKeyName(15, "date.png");
            this.ilToolbar.Images.SetKeyName(16, "system.png");
            // 
            // uiCommandMgr
            // 
            this.uiCommandMgr.BottomRebar = this.BottomRebar1;
            uiCommandCategory1.CategoryName = "Variables";
            uiCommandCategory2.CategoryName = "Edit";
            this.uiCommandMgr.Categories.AddRange(new Janus.Windows.UI.CommandBars.UICommandCategory[] {
            uiCommandCategory1,
            uiCommandCategory2});
            this.uiCommandMgr.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this.jcbMenu,
            this.jcbStandard});
            this.uiCommandMgr.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuAddConstant,
            this.mnuAddVariable,
            this.mnuAutoArrangeColumns,
            this.mnuClose,
            this.mnuCopy,
            this.mnuCopyValueToInitialization,
            this.mnuCut,
            this.mnuDeleteVariable,
            this.mnuEdit,
            this.mnuInitVariable,
            this.mnuNewVariable,
            this.mnuPaste,
            this.mnuRefresh,
            this.mnuRenameVariable,
            this.mnuSelectAll,
            this.mnuVariable,
            this.mnuVariableFilter,
            this.mnuVariableTypeFilter,
            this.mnuAddTextVariable,
            this.mnuAddNumberVariable,
            this.mnuAddBooleanVariable,
            this.mnuAddPasswordVariable,
            this.mnuAddDateVariable});
            this.uiCommandMgr.ContainerControl = this;
            this.uiCommandMgr.ContextMenus.AddRange(new Janus.Windows.UI.CommandBars.UIContextMenu[] {
            this.cmVariable});
            this.uiCommandMgr.Id = new System.Guid("b7ed76a5-6df8-4fa7-b443-c5c5ff39f3f3");
            this.uiCommandMgr.ImageList = this.ilToolbar;
            this.uiCommandMgr.LeftRebar = this.LeftRebar1;
            this.uiCommandMgr.LockCommandBars = true;
            this.uiCommandMgr.RightRebar = this.RightRebar1;
            this.uiCommandMgr.ShowAddRemoveButton = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandMgr.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandMgr.ShowQuickCustomizeMenu = false;
            this.uiCommandMgr.ShowShortcutInToolTips = true;
            this.uiCommandMgr.TopRebar = this.TopRebar1;
            this.uiCommandMgr.CommandPopup += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.uiCommandMgr_CommandPopup);
            this.uiCommandMgr.CommandClick += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.uiCommandMgr_CommandClick);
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
            this.mnuVariable1,
            this.mnuEdit1});
            this.jcbMenu.Key = "jcbMenu";
            this.jcbMenu.Location = new System.Drawing.Point(0, 0);
            this.jcbMenu.Name = "jcbMenu";
            this.jcbMenu.RowIndex = 0;
            this.jcbMenu.Size = new System.Drawing.Size(531, 24);
            this.jcbMenu.TabIndex = 2;
            this.jcbMenu.Text = "jcbMenu";
            // 
            // mnuVariable1
            // 
            this.mnuVariable1.Key = "mnuVariable";
            this.mnuVariable1.Name = "mnuVariable1";
            // 
            // mnuEdit1
            // 
            this.mnuEdit1.Key = "mnuEdit";
            this.mnuEdit1.Name = "mnuEdit1";
            // 
            // jcbStandard
            // 
            this.jcbStandard.CommandManager = this.uiCommandMgr;
            this.jcbStandard.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuNewVariable2,
            this.Separator4,
            this.mnuRenameVariable2,
            this.mnuDeleteVariable2,
            this.Separator5,
            this.mnuRefresh2,
            this.Separator6,
            this.mnuAutoArrangeColumns1,
            this.Separator7,
            this.mnuCut2,
            this.mnuCopy2,
            this.mnuPaste2,
            this.Separator8,
            this.mnuVariableFilter1,
            this.mnuVariableTypeFilter1});
            this.jcbStandard.CommandsStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this.jcbStandard.Key = "jcbStandard";
            this.jcbStandard.Location = new System.Drawing.Point(0, 24);
            this.jcbStandard.Name = "jcbStandard";
            this.jcbStandard.RowIndex = 1;
            this.jcbStandard.Size = new System.Drawing.Size(369, 26);
            this.jcbStandard.TabIndex = 3;
            this.jcbStandard.Text = "jcbStandard";
            // 
            // mnuNewVariable2
            // 
            this.mnuNewVariable2.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.TextImage;
            this.mnuNewVariable2.Key = "mnuNewVariable";
            this.mnuNewVariable2.Name = "mnuNewVariable2";
            // 
            // Separator4
            // 
            this.Separator4.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator4.Key = "Separator";
            this.Separator4.Name = "Separator4";
            // 
            // mnuRenameVariable2
            // 
            this.mnuRenameVariable2.Key = "mnuRenameVariable";
            this.mnuRenameVariable2.Name = "mnuRenameVariable2";
            // 
            // mnuDeleteVariable2
            // 
            this.mnuDeleteVariable2.Key = "mnuDeleteVariable";
            this.mnuDeleteVariable2.Name = "mnuDeleteVariable2";
            // 
            // Separator5
            // 
            this.Separator5.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator5.Key = "Separator";
            this.Separator5.Name = "Separator5";
            // 
            // mnuRefresh2
            // 
            this.mnuRefresh2.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.TextImage;
            this.mnuRefresh2.Key = "mnuRefresh";
            this.mnuRefresh2.Name = "mnuRefresh2";
            // 
            // Separator6
            // 
            this.Separator6.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator6.Key = "Separator";
            this.Separator6.Name = "Separator6";
            // 
            // mnuAutoArrangeColumns1
            // 
            this.mnuAutoArrangeColumns1.Key = "mnuAutoArrangeColumns";
            this.mnuAutoArrangeColumns1.Name = "mnuAutoArrangeColumns1";
            // 
            // Separator7
            // 
            this.Separator7.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator7.Key = "Separator";
            this.Separator7.Name = "Separator7";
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
            this.mnuPaste2.Key = "mnuPasteVar";
            this.mnuPaste2.Name = "mnuPaste2";
            // 
            // Separator8
            // 
            this.Separator8.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator8.Key = "Separator";
            this.Separator8.Name = "Separator8";
            // 
            // mnuVariableFilter1
            // 
            this.mnuVariableFilter1.Key = "mnuVariableFilter";
            this.mnuVariableFilter1.Name = "mnuVariableFilter1";
            // 
            // mnuVariableTypeFilter1
            // 
            this.mnuVariableTypeFilter1.Key = "mnuVariableTypeFilter";
            this.mnuVariableTypeFilter1.Name = "mnuVariableTypeFilter1";
            // 
            // mnuAddConstant
            // 
            this.mnuAddConstant.ImageIndex = 10;
            this.mnuAddConstant.Key = "mnuAddConstant";
            this.mnuAddConstant.Name = "mnuAddConstant";
            this.mnuAddConstant.Text = "<Ajouter une Constante>";
            // 
            // mnuAddVariable
            // 
            this.mnuAddVariable.ImageIndex = 9;
            this.mnuAddVariable.Key = "mnuAddVariable";
            this.mnuAddVariable.Name = "mnuAddVariable";
            this.mnuAddVariable.Text = "<Ajouter une Variable>";
            // 
            // mnuAutoArrangeColumns
            // 
            this.mnuAutoArrangeColumns.CommandType = Janus.Windows.UI.CommandBars.CommandType.ControlContainer;
            this.mnuAutoArrangeColumns.Key = "mnuAutoArrangeColumns";
            this.mnuAutoArrangeColumns.Name = "mnuAutoArrangeColumns";
            this.mnuAutoArrangeColumns.Text = "Auto Arrange";
            // 
            // mnuClose
            // 
            this.mnuClose.CategoryName = "Variables";
            this.mnuClose.Key = "mnuClose";
            this.mnuClose.Name = "mnuClose";
            this.mnuClose.Text = "Fermer";
            // 
            // mnuCopy
            // 
            this.mnuCopy.CategoryName = "Edit";
            this.mnuCopy.ImageIndex = 0;
            this.mnuCopy.Key = "mnuCopy";
            this.mnuCopy.Name = "mnuCopy";
            this.mnuCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            this.mnuCopy.Text = "Copier";
            // 
            // mnuCopyValueToInitialization
            // 
            this.mnuCopyValueToInitialization.Key = "mnuCopyValueToInitialization";
            this.mnuCopyValueToInitialization.Name = "mnuCopyValueToInitialization";
            this.mnuCopyValueToInitialization.Text = "<Value To Init>";
            // 
            // mnuCut
            // 
            this.mnuCut.CategoryName = "Edit";
            this.mnuCut.ImageIndex = 1;
            this.mnuCut.Key = "mnuCut";
            this.mnuCut.Name = "mnuCut";
            this.mnuCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            this.mnuCut.Text = "Couper";
            // 
            // mnuDeleteVariable
            // 
            this.mnuDeleteVariable.CategoryName = "Variables";
            this.mnuDeleteVariable.ImageIndex = 3;
            this.mnuDeleteVariable.Key = "mnuDeleteVariable";
            this.mnuDeleteVariable.Name = "mnuDeleteVariable";
            this.mnuDeleteVariable.Shortcut = System.Windows.Forms.Shortcut.Del;
            this.mnuDeleteVariable.Text = "Supprimer";
            // 
            // mnuEdit
            // 
            this.mnuEdit.CategoryName = "Edit";
            this.mnuEdit.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuCut1,
            this.mnuCopy1,
            this.mnuPaste1,
            this.Separator1,
            this.mnuSelectAll1});
            this.mnuEdit.Key = "mnuEdit";
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Text = "Edition";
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
            this.mnuPaste1.Key = "mnuPasteVar";
            this.mnuPaste1.Name = "mnuPaste1";
            // 
            // Separator1
            // 
            this.Separator1.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator1.Key = "Separator";
            this.Separator1.Name = "Separator1";
            // 
            // mnuSelectAll1
            // 
            this.mnuSelectAll1.Key = "mnuSelectAll";
            this.mnuSelectAll1.Name = "mnuSelectAll1";
            // 
            // mnuInitVariable
            // 
            this.mnuInitVariable.CategoryName = "Variables";
            this.mnuInitVariable.ImageIndex = 7;
            this.mnuInitVariable.Key = "mnuInitVariable";
            this.mnuInitVariable.Name = "mnuInitVariable";
            this.mnuInitVariable.Text = "Initialiser";
            // 
            // mnuNewVariable
            // 
            this.mnuNewVariable.CategoryName = "Variables";
            this.mnuNewVariable.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuAddTextVariable1,
            this.mnuAddNumberVariable1,
            this.mnuAddBooleanVariable1,
            this.mnuAddPasswordVariable1,
            this.mnuAddDateVariable1});
            this.mnuNewVariable.ImageIndex = 5;
            this.mnuNewVariable.Key = "mnuNewVariable";
            this.mnuNewVariable.Name = "mnuNewVariable";
            this.mnuNewVariable.Text = "Nouvelle";
            // 
            // mnuAddTextVariable1
            // 
            this.mnuAddTextVariable1.Key = "mnuAddTextVariable";
            this.mnuAddTextVariable1.Name = "mnuAddTextVariable1";
            // 
            // mnuAddNumberVariable1
            // 
            this.mnuAddNumberVariable1.Key = "mnuAddNumberVariable";
            this.mnuAddNumberVariable1.Name = "mnuAddNumberVariable1";
            // 
            // mnuAddBooleanVariable1
            // 
            this.mnuAddBooleanVariable1.Key = "mnuAddBooleanVariable";
            this.mnuAddBooleanVariable1.Name = "mnuAddBooleanVariable1";
            // 
            // mnuAddPasswordVariable1
            // 
            this.mnuAddPasswordVariable1.Key = "mnuAddPasswordVariable";
            this.mnuAddPasswordVariable1.Name = "mnuAddPasswordVariable1";
            // 
            // mnuAddDateVariable1
            // 
            this.mnuAddDateVariable1.Key = "mnuAddDateVariable";
            this.mnuAddDateVariable1.Name = "mnuAddDateVariable1";
            // 
            // mnuPaste
            // 
            this.mnuPaste.CategoryName = "Edit";
            this.mnuPaste.ImageIndex = 2;
            this.mnuPaste.Key = "mnuPasteVar";
            this.mnuPaste.Name = "mnuPaste";
            this.mnuPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            this.mnuPaste.Text = "Coller";
            // 
            // mnuRefresh
            // 
            this.mnuRefresh.CategoryName = "Variables";
            this.mnuRefresh.ImageIndex = 8;
            this.mnuRefresh.Key = "mnuRefresh";
            this.mnuRefresh.Name = "mnuRefresh";
            this.mnuRefresh.Text = "Rafraîchir";
            // 
            // mnuRenameVariable
            // 
            this.mnuRenameVariable.CategoryName = "Variables";
            this.mnuRenameVariable.ImageIndex = 4;
            this.mnuRenameVariable.Key = "mnuRenameVariable";
            this.mnuRenameVariable.Name = "mnuRenameVariable";
            this.mnuRenameVariable.Shortcut = System.Windows.Forms.Shortcut.F2;
            this.mnuRenameVariable.Text = "Renommer";
            // 
            // mnuSelectAll
            // 
            this.mnuSelectAll.CategoryName = "Edit";
            this.mnuSelectAll.Key = "mnuSelectAll";
            this.mnuSelectAll.Name = "mnuSelectAll";
            this.mnuSelectAll.Text = "Sélectionner tout";
            // 
            // mnuVariable
            // 
            this.mnuVariable.CategoryName = "Variables";
            this.mnuVariable.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuNewVariable1,
            this.mnuRenameVariable1,
            this.mnuDeleteVariable1,
            this.Separator2,
            this.mnuRefresh1});
            this.mnuVariable.Key = "mnuVariable";
            this.mnuVariable.Name = "mnuVariable";
            this.mnuVariable.Text = "Variable";
            // 
            // mnuNewVariable1
            // 
            this.mnuNewVariable1.Key = "mnuNewVariable";
            this.mnuNewVariable1.Name = "mnuNewVariable1";
            // 
            // mnuRenameVariable1
            // 
            this.mnuRenameVariable1.Key = "mnuRenameVariable";
            this.mnuRenameVariable1.Name = "mnuRenameVariable1";
            // 
            // mnuDeleteVariable1
            // 
            this.mnuDeleteVariable1.Key = "mnuDeleteVariable";
            this.mnuDeleteVariable1.Name = "mnuDeleteVariable1";
            // 
            // Separator2
            // 
            this.Separator2.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator2.Key = "Separator";
            this.Separator2.Name = "Separator2";
            // 
            // mnuRefresh1
            // 
            this.mnuRefresh1.Key = "mnuRefresh";
            this.mnuRefresh1.Name = "mnuRefresh1";
            // 
            // mnuVariableFilter
            // 
            this.mnuVariableFilter.CommandType = Janus.Windows.UI.CommandBars.CommandType.ControlContainer;
            this.mnuVariableFilter.IsEditableControl = Janus.Windows.UI.InheritableBoolean.False;
            this.mnuVariableFilter.Key = "mnuVariableFilter";
            this.mnuVariableFilter.Name = "mnuVariableFilter";
            this.mnuVariableFilter.Text = "Filtrer les Variables";
            // 
            // mnuVariableTypeFilter
            // 
            this.mnuVariableTypeFilter.CommandType = Janus.Windows.UI.CommandBars.CommandType.ControlContainer;
            this.mnuVariableTypeFilter.IsEditableControl = Janus.Windows.UI.InheritableBoolean.False;
            this.mnuVariableTypeFilter.Key = "mnuVariableTypeFilter";
            this.mnuVariableTypeFilter.Name = "mnuVariableTypeFilter";
            this.mnuVariableTypeFilter.Text = "Filtrer les Types";
            // 
            // mnuAddTextVariable
            // 
            this.mnuAddTextVariable.CategoryName = "Variables";
            this.mnuAddTextVariable.ImageIndex = 11;
            this.mnuAddTextVariable.Key = "mnuAddTextVariable";
            this.mnuAddTextVariable.Name = "mnuAddTextVariable";
            this.mnuAddTextVariable.Shortcut = System.Windows.Forms.Shortcut.Ctrl1;
            this.mnuAddTextVariable.Text = "<mnuAddTextVariable>";
            // 
            // mnuAddNumberVariable
            // 
            this.mnuAddNumberVariable.CategoryName = "Variables";
            this.mnuAddNumberVariable.ImageIndex = 12;
            this.mnuAddNumberVariable.Key = "mnuAddNumberVariable";
            this.mnuAddNumberVariable.Name = "mnuAddNumberVariable";
            this.mnuAddNumberVariable.Shortcut = System.Windows.Forms.Shortcut.Ctrl2;
            this.mnuAddNumberVariable.Text = "<mnuAddNumberVariable>";
            // 
            // mnuAddBooleanVariable
            // 
            this.mnuAddBooleanVariable.CategoryName = "Variables";
            this.mnuAddBooleanVariable.ImageIndex = 13;
            this.mnuAddBooleanVariable.Key = "mnuAddBooleanVariable";
            this.mnuAddBooleanVariable.Name = "mnuAddBooleanVariable";
            this.mnuAddBooleanVariable.Shortcut = System.Windows.Forms.Shortcut.Ctrl3;
            this.mnuAddBooleanVariable.Text = "<mnuAddBooleanVariable>";
            // 
            // mnuAddPasswordVariable
            // 
            this.mnuAddPasswordVariable.CategoryName = "Variables";
            this.mnuAddPasswordVariable.ImageIndex = 14;
            this.mnuAddPasswordVariable.Key = "mnuAddPasswordVariable";
            this.mnuAddPasswordVariable.Name = "mnuAddPasswordVariable";
            this.mnuAddPasswordVariable.Shortcut = System.Windows.Forms.Shortcut.Ctrl4;
            this.mnuAddPasswordVariable.Text = "<mnuAddPasswordVariable>";
            // 
            // mnuAddDateVariable
            // 
            this.mnuAddDateVariable.CategoryName = "Variables";
            this.mnuAddDateVariable.ImageIndex = 15;
            this.mnuAddDateVariable.Key = "mnuAddDateVariable";
            this.mnuAddDateVariable.Name = "mnuAddDateVariable";
            this.mnuAddDateVariable.Shortcut = System.Windows.Forms.Shortcut.Ctrl5;
            this.mnuAddDateVariable.Text = "<mnuAddDateVariable>";
            // 
            // cmVariable
            // 
            this.cmVariable.CommandManager = this.uiCommandMgr;
            this.cmVariable.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuCut3,
            this.mnuCopy3,
            this.mnuPaste3,
            this.Separator9,
            this.mnuDeleteVariable3,
            this.mnuRenameVariable3,
            this.Separator11,
            this.mnuSelectAll2});
            this.cmVariable.Key = "cmVariable";
            this.cmVariable.Popup += new System.EventHandler(this.cmVariable_Popup);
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
            this.mnuPaste3.Key = "mnuPasteVar";
            this.mnuPaste3.Name = "mnuPaste3";
            // 
            // Separator9
            // 
            this.Separator9.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator9.Key = "Separator";
            this.Separator9.Name = "Separator9";
            // 
            // mnuDeleteVariable3
            // 
            this.mnuDeleteVariable3.Key = "mnuDeleteVariable";
            this.mnuDeleteVariable3.Name = "mnuDeleteVariable3";
            // 
            // mnuRenameVariable3
            // 
            this.mnuRenameVariable3.Key = "mnuRenameVariable";
            this.mnuRenameVariable3.Name = "mnuRenameVariable3";
            // 
            // Separator11
            // 
            this.Separator11.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator11.Key = "Separator";
            this.Separator11.Name = "Separator11";
            // 
            // mnuSelectAll2
            // 
            this.mnuSelectAll2.Key = "mnuSelectAll";
            this.mnuSelectAll2.Name = "mnuSelectAll2";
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
            this.jcbStandard});
            this.TopRebar1.CommandManager = this.uiCommandMgr;
            this.TopRebar1.Controls.Add(this.jcbMenu);
            this.TopRebar1.Controls.Add(this.jcbStandard);
            this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopRebar1.Location = new System.Drawing.Point(0, 0);
            this.TopRebar1.Name = "TopRebar1";
            this.TopRebar1.Size = new System.Drawing.Size(531, 50);
            this.TopRebar1.TabIndex = 0;
            // 
            // lvVariables
            // 
            this.lvVariables.AllowColumnReorder = true;
            this.lvVariables.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvVariables.ComboBoxItemsImageList = null;
            this.uiCommandMgr.SetContextMenu(this.lvVariables, this.cmVariable);
            this.lvVariables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvVariables.DoubleClickActivation = true;
            this.lvVariables.EnableItemEdition = true;
            this.lvVariables.FullRowSelect = true;
            this.lvVariables.GridLines = true;
            this.lvVariables.Location = new System.Drawing.Point(0, 0);
            this.lvVariables.Name = "lvVariables";
            this.lvVariables.Size = new System.Drawing.Size(283, 343);
            this.lvVariables.SmallImageList = this.ilVariables;
            this.lvVariables.TabIndex = 1;
            this.lvVariables.UseCompatibleStateImageBehavior = false;
            this.lvVariables.UseSubItemsImages = false;
            this.lvVariables.View = System.Windows.Forms.View.Details;
            this.lvVariables.OnUpdateCell += new Mitanor.Controls.ListView.UpdateCellEventHandler(this.lvVariables_OnUpdateCell);
            this.lvVariables.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvVariables_MouseDown);
            this.lvVariables.Leave += new System.EventHandler(this.lvVariables_Leave);
            this.lvVariables.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvVariables_ColumnClick);
            this.lvVariables.SelectedIndexChanged += new System.EventHandler(this.lvVariables_SelectedIndexChanged);
            this.lvVariables.EditingControlLeave += new System.EventHandler(this.lvVariables_EditingControlLeave);
            this.lvVariables.EditingControlEnter += new System.EventHandler(this.lvVariables_EditingControlEnter);
            // 
            // uiStaBar
            // 
            this.uiStaBar.ImageList = this.ilVariables;
            this.uiStaBar.Location = new System.Drawing.Point(0, 395);
            this.uiStaBar.Name = "uiStaBar";
            uiStatusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            uiStatusBarPanel1.BorderColor = System.Drawing.Color.Empty;
            uiStatusBarPanel1.DrawBorder = false;
            uiStatusBarPanel1.ImageIndex = 7;
            uiStatusBarPanel1.Key = "pnlVariablesCount";
            uiStatusBarPanel1.ProgressBarValue = 0;
            uiStatusBarPanel1.Width = 20;
            uiStatusBarPanel2.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            uiStatusBarPanel2.BorderColor = System.Drawing.Color.Empty;
            uiStatusBarPanel2.DrawBorder = false;
            uiStatusBarPanel2.ImageIndex = 8;
            uiStatusBarPanel2.Key = "pnlConstantsCount";
            uiStatusBarPanel2.ProgressBarValue = 0;
            uiStatusBarPanel2.Visible = false;
            uiStatusBarPanel2.Width = 20;
            uiStatusBarPanel3.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            uiStatusBarPanel3.BorderColor = System.Drawing.Color.Empty;
            uiStatusBarPanel3.DrawBorder = false;
            uiStatusBarPanel3.Key = "pnlInfos";
            uiStatusBarPanel3.ProgressBarValue = 0;
            uiStatusBarPanel3.Width = 503;
            this.uiStaBar.Panels.AddRange(new Janus.Windows.UI.StatusBar.UIStatusBarPanel[] {
            uiStatusBarPanel1,
            uiStatusBarPanel2,
            uiStatusBarPanel3});
            this.uiStaBar.PanelsBorderColor = System.Drawing.SystemColors.ControlDark;
            this.uiStaBar.Size = new System.Drawing.Size(531, 16);
            this.uiStaBar.TabIndex = 6;
            this.uiStaBar.TabStop = false;
            // 
            // uiPanelMgr
            // 
            this.uiPanelMgr.ContainerControl = this;
            this.uiPanelMgr.ImageList = this.ilToolbar;
            this.uiPanelMgr.PanelPadding.Bottom = 0;
            this.uiPanelMgr.PanelPadding.Left = 0;
            this.uiPanelMgr.PanelPadding.Right = 0;
            this.uiPanelMgr.PanelPadding.Top = 0;
            this.uiPanelVariables.Id = new System.Guid("1ff840be-a14f-4dd0-8d7a-45eefc51e707");
            this.uiPanelVariables.StaticGroup = true;
            this.uiPanelTreeview.Id = new System.Guid("843daf55-fcaf-4cd5-9be2-9a156fc6ce41");
            this.uiPanelVariables.Panels.Add(this.uiPanelTreeview);
            this.uiPanelListview.Id = new System.Guid("e78c1ddb-dbc2-4b69-be39-7392e3e331af");
            this.uiPanelVariables.Panels.Add(this.uiPanelListview);
            this.uiPanelMgr.Panels.Add(this.uiPanelVariables);
            // 
            // Design Time Panel Info
            // 
            this.uiPanelMgr.BeginPanelInfo();
            this.uiPanelMgr.AddDockPanelInfo(new System.Guid("1ff840be-a14f-4dd0-8d7a-45eefc51e707"), Janus.Windows.UI.Dock.PanelGroupStyle.HorizontalTiles, Janus.Windows.UI.Dock.PanelDockStyle.Fill, true, new System.Drawing.Size(531, 345), true);
            this.uiPanelMgr.AddDockPanelInfo(new System.Guid("843daf55-fcaf-4cd5-9be2-9a156fc6ce41"), new System.Guid("1ff840be-a14f-4dd0-8d7a-45eefc51e707"), 242, true);
            this.uiPanelMgr.AddDockPanelInfo(new System.Guid("e78c1ddb-dbc2-4b69-be39-7392e3e331af"), new System.Guid("1ff840be-a14f-4dd0-8d7a-45eefc51e707"), 285, true);
            this.uiPanelMgr.AddFloatingPanelInfo(new System.Guid("1ff840be-a14f-4dd0-8d7a-45eefc51e707"), Janus.Windows.UI.Dock.PanelGroupStyle.HorizontalTiles, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelMgr.AddFloatingPanelInfo(new System.Guid("843daf55-fcaf-4cd5-9be2-9a156fc6ce41"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelMgr.AddFloatingPanelInfo(new System.Guid("e78c1ddb-dbc2-4b69-be39-7392e3e331af"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelMgr.EndPanelInfo();
            // 
            // uiPanelVariables
            // 
            this.uiPanelVariables.CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanelVariables.CloseButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanelVariables.GroupStyle = Janus.Windows.UI.Dock.PanelGroupStyle.HorizontalTiles;
            this.uiPanelVariables.Location = new System.Drawing.Point(0, 50);
            this.uiPanelVariables.Name = "uiPanelVariables";
            this.uiPanelVariables.Size = new System.Drawing.Size(531, 345);
            this.uiPanelVariables.TabIndex = 4;
            this.uiPanelVariables.Text = "<Variables>";
            // 
            // uiPanelTreeview
            // 
            this.uiPanelTreeview.CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanelTreeview.InnerContainer = this.uiPanelTreeviewContainer;
            this.uiPanelTreeview.Location = new System.Drawing.Point(0, 0);
            this.uiPanelTreeview.Name = "uiPanelTreeview";
            this.uiPanelTreeview.Size = new System.Drawing.Size(242, 345);
            this.uiPanelTreeview.TabIndex = 0;
            this.uiPanelTreeview.Text = "<Treeview>";
            // 
            // uiPanelTreeviewContainer
            // 
            this.uiPanelTreeviewContainer.Controls.Add(this.tvScenario);
            this.uiPanelTreeviewContainer.Location = new System.Drawing.Point(1, 1);
            this.uiPanelTreeviewContainer.Name = "uiPanelTreeviewContainer";
            this.uiPanelTreeviewContainer.Size = new System.Drawing.Size(240, 343);
            this.uiPanelTreeviewContainer.TabIndex = 0;
            // 
            // tvScenario
            // 
            this.tvScenario.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvScenario.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvScenario.HideSelection = false;
            this.tvScenario.ImageIndex = 0;
            this.tvScenario.ImageList = this.ilVariables;
            this.tvScenario.Location = new System.Drawing.Point(0, 0);
            this.tvScenario.Name = "tvScenario";
            treeNode1.ImageKey = "Paseo";
            treeNode1.Name = "Scenario";
            treeNode1.Text = "<Scenario>";
            this.tvScenario.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.tvScenario.SelectedImageIndex = 0;
            this.tvScenario.ShowRootLines = false;
            this.tvScenario.Size = new System.Drawing.Size(240, 343);
            this.tvScenario.TabIndex = 0;
            this.tvScenario.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvScenario_AfterSelect);
            // 
            // uiPanelListview
            // 
            this.uiPanelListview.CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanelListview.InnerContainer = this.uiPanelListviewContainer;
            this.uiPanelListview.Location = new System.Drawing.Point(246, 0);
            this.uiPanelListview.Name = "uiPanelListview";
            this.uiPanelListview.Size = new System.Drawing.Size(285, 345);
            this.uiPanelListview.TabIndex = 1;
            this.uiPanelListview.Text = "<Listview>";
            // 
            // uiPanelListviewContainer
            // 
            this.uiPanelListviewContainer.Controls.Add(this.lvVariables);
            this.uiPanelListviewContainer.Location = new System.Drawing.Point(1, 1);
            this.uiPanelListviewContainer.Name = "uiPanelListviewContainer";
            this.uiPanelListviewContainer.Size = new System.Drawing.Size(283, 343);
            this.uiPanelListviewContainer.TabIndex = 0;
            // 
            // PaseoVariableManager
            // 
            this.Controls.Add(this.uiPanelVariables);
            this.Controls.Add(this.uiStaBar);
            this.Controls.Add(this.TopRebar1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "PaseoVariableManager";
            this.Size = new System.Drawing.Size(531, 411);
            this.Enter += new System.EventHandler(this.PaseoVariableManager_Enter);
            this.Load += new System.EventHandler(this.PaseoVariableManager_Load);
            this.Leave += new System.EventHandler(this.PaseoVariableManager_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandMgr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jcbMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jcbStandard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmVariable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
            this.TopRebar1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelMgr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelVariables)).EndInit();
            this.uiPanelVariables.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelTreeview)).EndInit();
            this.uiPanelTreeview.ResumeLayout(false);
            this.uiPanelTreeviewContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelListview)).EndInit();
            this.uiPanelListview.ResumeLayout(false);
            this.uiPanelListviewContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ImageList ilVariables;
        private System.Windows.Forms.ImageList ilToolbar;
        private Janus.Windows.UI.CommandBars.UICommandManager uiCommandMgr;
        private Janus.Windows.UI.CommandBars.UICommand mnuAddConstant;
        private Janus.Windows.UI.CommandBars.UICommand mnuAddVariable;
        private Janus.Windows.UI.CommandBars.UICommand mnuAutoArrangeColumns;
        private Janus.Windows.UI.CommandBars.UICommand mnuClose;
        private Janus.Windows.UI.CommandBars.UICommand mnuCopy;
        private Janus.Windows.UI.CommandBars.UICommand mnuCut;
        private Janus.Windows.UI.CommandBars.UICommand mnuDeleteVariable;
        private Janus.Windows.UI.CommandBars.UICommand mnuCut1;
        private Janus.Windows.UI.CommandBars.UICommand mnuCopy1;
        private Janus.Windows.UI.CommandBars.UICommand mnuPaste1;
        private Janus.Windows.UI.CommandBars.UICommand Separator1;
        private Janus.Windows.UI.CommandBars.UICommand mnuSelectAll1;
        private Janus.Windows.UI.CommandBars.UICommand mnuEdit;
        private Janus.Windows.UI.CommandBars.UICommand mnuInitVariable;
        private Janus.Windows.UI.CommandBars.UICommand mnuNewVariable;
        private Janus.Windows.UI.CommandBars.UICommand mnuPaste;
        private Janus.Windows.UI.CommandBars.UICommand mnuRefresh;
        private Janus.Windows.UI.CommandBars.UICommand mnuRenameVariable;
        private Janus.Windows.UI.CommandBars.UICommand mnuSelectAll;
        private Janus.Windows.UI.CommandBars.UICommand mnuNewVariable1;
        private Janus.Windows.UI.CommandBars.UICommand mnuRenameVariable1;
        private Janus.Windows.UI.CommandBars.UICommand mnuDeleteVariable1;
        private Janus.Windows.UI.CommandBars.UICommand Separator2;
        private Janus.Windows.UI.CommandBars.UICommand mnuRefresh1;
        private Janus.Windows.UI.CommandBars.UICommand mnuVariable;
        private Janus.Windows.UI.CommandBars.UICommand mnuVariableFilter;
        private Janus.Windows.UI.CommandBars.UICommand mnuVariableTypeFilter;
        private Janus.Windows.UI.CommandBars.UICommand mnuVariable1;
        private Janus.Windows.UI.CommandBars.UICommand mnuEdit1;
        private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
        private Janus.Windows.UI.CommandBars.UICommand mnuNewVariable2;
        private Janus.Windows.UI.CommandBars.UICommand Separator4;
        private Janus.Windows.UI.CommandBars.UICommand mnuRenameVariable2;
        private Janus.Windows.UI.CommandBars.UICommand mnuDeleteVariable2;
        private Janus.Windows.UI.CommandBars.UICommand Separator5;
        private Janus.Windows.UI.CommandBars.UICommand mnuRefresh2;
        private Janus.Windows.UI.CommandBars.UICommand Separator6;
        private Janus.Windows.UI.CommandBars.UICommand mnuAutoArrangeColumns1;
        private Janus.Windows.UI.CommandBars.UICommand Separator7;
        private Janus.Windows.UI.CommandBars.UICommand mnuCut2;
        private Janus.Windows.UI.CommandBars.UICommand mnuCopy2;
        private Janus.Windows.UI.CommandBars.UICommand mnuPaste2;
        private Janus.Windows.UI.CommandBars.UICommand Separator8;
        private Janus.Windows.UI.CommandBars.UICommand mnuVariableFilter1;
        private Janus.Windows.UI.CommandBars.UICommand mnuVariableTypeFilter1;
        private Janus.Windows.UI.CommandBars.UICommand mnuCut3;
        private Janus.Windows.UI.CommandBars.UICommand mnuCopy3;
        private Janus.Windows.UI.CommandBars.UICommand mnuPaste3;
        private Janus.Windows.UI.CommandBars.UICommand Separator9;
        private Janus.Windows.UI.CommandBars.UICommand mnuDeleteVariable3;
        private Janus.Windows.UI.CommandBars.UICommand mnuRenameVariable3;
        private Janus.Windows.UI.CommandBars.UICommand Separator11;
        private Janus.Windows.UI.CommandBars.UICommand mnuSelectAll2;
        private Janus.Windows.UI.CommandBars.UICommandBar jcbMenu;
        private Janus.Windows.UI.CommandBars.UICommandBar jcbStandard;
        private Janus.Windows.UI.CommandBars.UIContextMenu cmVariable;
        private Janus.Windows.UI.StatusBar.UIStatusBar uiStaBar;
        private Janus.Windows.UI.CommandBars.UICommand mnuCopyValueToInitialization;
        private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
        private Janus.Windows.UI.Dock.UIPanelManager uiPanelMgr;
        private Janus.Windows.UI.Dock.UIPanel uiPanelTreeview;
        private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanelTreeviewContainer;
        private Janus.Windows.UI.Dock.UIPanel uiPanelListview;
        private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanelListviewContainer;
        private Mitanor.Controls.ListView.PaseoAdvancedListView lvVariables;
        private System.Windows.Forms.TreeView tvScenario;
        private Janus.Windows.UI.CommandBars.UICommand mnuAddTextVariable;
        private Janus.Windows.UI.CommandBars.UICommand mnuAddNumberVariable;
        private Janus.Windows.UI.CommandBars.UICommand mnuAddBooleanVariable;
        private Janus.Windows.UI.CommandBars.UICommand mnuAddPasswordVariable;
        private Janus.Windows.UI.CommandBars.UICommand mnuAddDateVariable;
        private Janus.Windows.UI.CommandBars.UICommand mnuAddTextVariable1;
        private Janus.Windows.UI.CommandBars.UICommand mnuAddNumberVariable1;
        private Janus.Windows.UI.CommandBars.UICommand mnuAddBooleanVariable1;
        private Janus.Windows.UI.CommandBars.UICommand mnuAddPasswordVariable1;
        private Janus.Windows.UI.CommandBars.UICommand mnuAddDateVariable1;
        private Janus.Windows.UI.Dock.UIPanelGroup uiPanelVariables;
    }
}
