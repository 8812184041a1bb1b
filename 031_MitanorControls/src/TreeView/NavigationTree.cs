/*
 * A Windows Forms tree that shows a scenario's structure: one top-level scenario node over user
 * folders, treatments and loops. Each TreeNode carries its NavigationNode model in Tag and that
 * model's ID in Name. LoadNavigationView rebuilds the nodes from a NavigationView, and
 * GetNavigationView writes order, nesting and expansion back into those models. Users reshape the
 * tree with keys, the Janus context menu, label editing and drag and drop, and each change raises
 * HasChanged. The delete, implement, enable, disable and properties commands are passed to
 * NavigationTreeQuery subscribers, and ScenarioView decides which edits are allowed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.ToolBox;
using Mitanor.MelnoRen.Ressources;
using Janus.Windows.UI.CommandBars;
using Mitanor.Controls.TreeView;
using Mitanor.Controls.AddFlow;

namespace Mitanor.Controls.TreeView
{
	/// <summary>
	/// Description résumée de NavigationTree.
	/// </summary>
	[System.ComponentModel.Designer(typeof(NavigationTreeDesigner))]	
	[ToolboxBitmap(typeof(System.Windows.Forms.TreeView))]
	public class NavigationTree : System.Windows.Forms.TreeView
	{
		// Private Members
		// -------------------------------------------------------
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList ilNavigation;
		private Janus.Windows.UI.CommandBars.UICommandManager uiCommandMgr;
		private Janus.Windows.UI.CommandBars.UICommand mnuAddFolder;
		private Janus.Windows.UI.CommandBars.UICommand mnuMoveDown;
		private Janus.Windows.UI.CommandBars.UICommand mnuMoveUp;
		private Janus.Windows.UI.CommandBars.UICommand mnuRemoveFolder;
		private Janus.Windows.UI.CommandBars.UICommand mnuRenameFolder;
		private Janus.Windows.UI.CommandBars.UIContextMenu cmNavigation;
		private Janus.Windows.UI.CommandBars.UICommand mnuAddFolder1;
		private Janus.Windows.UI.CommandBars.UICommand mnuRemoveFolder1;
		private Janus.Windows.UI.CommandBars.UICommand mnuRenameFolder1;
		private Janus.Windows.UI.CommandBars.UICommand Separator1;
		private Janus.Windows.UI.CommandBars.UICommand mnuMoveUp1;
		private Janus.Windows.UI.CommandBars.UICommand mnuMoveDown1;
		private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
		private Janus.Windows.UI.CommandBars.UICommand mnuAddFolder2;
		private Janus.Windows.UI.CommandBars.UICommand mnuRenameFolder2;
		private Janus.Windows.UI.CommandBars.UICommand mnuRemoveFolder2;
		private Janus.Windows.UI.CommandBars.UICommand Separator2;
		private Janus.Windows.UI.CommandBars.UICommand mnuMoveUp2;
		private Janus.Windows.UI.CommandBars.UICommand mnuMoveDown2;
    private Janus.Windows.UI.CommandBars.UICommand mnuImplement;
    private Janus.Windows.UI.CommandBars.UICommand mnuNodeProperties;
    private Janus.Windows.UI.CommandBars.UICommand mnuImplement1;
    private Janus.Windows.UI.CommandBars.UICommand Separator4;
    private Janus.Windows.UI.CommandBars.UICommand Separator3;
    private Janus.Windows.UI.CommandBars.UICommand Separator5;
    private Janus.Windows.UI.CommandBars.UICommand mnuNodeProperties1;
    private Janus.Windows.UI.CommandBars.UICommand mnuEnable;
    private Janus.Windows.UI.CommandBars.UICommand mnuDisable;
    private Janus.Windows.UI.CommandBars.UICommand mnuEnable1;
    private Janus.Windows.UI.CommandBars.UICommand mnuDisable1;
    private Janus.Windows.UI.CommandBars.UICommand mnuDelete;
    private Janus.Windows.UI.CommandBars.UICommand mnuDelete1;
		/// <summary>
		/// Backing delegate for the HasChanged event; RaiseEventHasChanged invokes it after each
		/// structural or label change.
		/// </summary>
		private EventHandler HasChangedEvent;
		/// <summary>
		/// Backing delegate for NavigationTreeQuery, invoked by uiCommandMgr_CommandClick for the
		/// commands this control forwards instead of handling itself.
		/// </summary>
		private NavigationQueryEventHandler TreeNavigationQueryEvent;
    /// <summary>
    /// Tracks user folder names so AddUserFolder can produce one not already taken. Names are
    /// declared in AddNavigationTreeNode and released in RemoveUserFolder, and the whole set is
    /// dropped when InitializeTreeview creates a new instance.
    /// </summary>
    private DuplicateFileNamesManager newFolderIndexor;
    private PaseoRessourcesManager resMgr;
    /// <summary>
    /// The top-level Scenario node. InitializeTreeview replaces it on every load, so references
    /// kept from before a LoadNavigationView point at discarded nodes.
    /// </summary>
    private TreeNode rootNode;
    /// <summary>
    /// Design allows editing. The value is read at the moment of each key, drag, label edit or
    /// selection, not applied to the tree when it is set.
    /// </summary>
    private ScenarioViewMode scenarioView;
    private string scenarioName;


		/// <summary>
		/// Libération des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container owns the image list and command manager created against it in
			// InitializeComponent, and only the explicit-dispose path releases it.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur de composants

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le code de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigationTree));
      this.ilNavigation = new System.Windows.Forms.ImageList(this.components);
      this.uiCommandMgr = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
      this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
      this.mnuEnable = new Janus.Windows.UI.CommandBars.UICommand("mnuEnable");
      this.mnuAddFolder = new Janus.Windows.UI.CommandBars.UICommand("mnuAddFolder");
      this.mnuDisable = new Janus.Windows.UI.CommandBars.UICommand("mnuDisable");
      this.mnuImplement = new Janus.Windows.UI.CommandBars.UICommand("mnuImplement");
      this.mnuMoveDown = new Janus.Windows.UI.CommandBars.UICommand("mnuMoveDown");
      this.mnuMoveUp = new Janus.Windows.UI.CommandBars.UICommand("mnuMoveUp");
      this.mnuNodeProperties = new Janus.Windows.UI.CommandBars.UICommand("mnuNodeProperties");
      this.mnuRemoveFolder = new Janus.Windows.UI.CommandBars.UICommand("mnuRemoveFolder");
      this.mnuRenameFolder = new Janus.Windows.UI.CommandBars.UICommand("mnuRenameFolder");
      this.cmNavigation = new Janus.Windows.UI.CommandBars.UIContextMenu();
      this.mnuAddFolder1 = new Janus.Windows.UI.CommandBars.UICommand("mnuAddFolder");
      this.mnuRemoveFolder1 = new Janus.Windows.UI.CommandBars.UICommand("mnuRemoveFolder");
      this.mnuRenameFolder1 = new Janus.Windows.UI.CommandBars.UICommand("mnuRenameFolder");
      this.Separator1 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.mnuImplement1 = new Janus.Windows.UI.CommandBars.UICommand("mnuImplement");
      this.Separator4 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.mnuEnable1 = new Janus.Windows.UI.CommandBars.UICommand("mnuEnable");
      this.mnuDisable1 = new Janus.Windows.UI.CommandBars.UICommand("mnuDisable");
      this.Separator3 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.mnuMoveUp1 = new Janus.Windows.UI.CommandBars.UICommand("mnuMoveUp");
      this.mnuMoveDown1 = new Janus.Windows.UI.CommandBars.UICommand("mnuMoveDown");
      this.Separator5 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.mnuNodeProperties1 = new Janus.Windows.UI.CommandBars.UICommand("mnuNodeProperties");
      this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
      this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
      this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
      this.mnuAddFolder2 = new Janus.Windows.UI.CommandBars.UICommand("mnuAddFolder");
      this.mnuRemoveFolder2 = new Janus.Windows.UI.CommandBars.UICommand("mnuRemoveFolder");
      this.mnuRenameFolder2 = new Janus.Windows.UI.CommandBars.UICommand("mnuRenameFolder");
      this.Separator2 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
      this.mnuMoveUp2 = new Janus.Windows.UI.CommandBars.UICommand("mnuMoveUp");
      this.mnuMoveDown2 = new Janus.Windows.UI.CommandBars.UICommand("mnuMoveDown");
      this.mnuDelete = new Janus.Windows.UI.CommandBars.UICommand("mnuDelete");
      this.mnuDelete1 = new Janus.Windows.UI.CommandBars.UICommand("mnuDelete");
      ((System.ComponentModel.ISupportInitialize)(this.uiCommandMgr)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmNavigation)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
      this.SuspendLayout();
      // 
      // ilNavigation
      // 
      this.ilNavigation.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilNavigation.ImageStream")));
      this.ilNavigation.TransparentColor = System.Drawing.Color.Transparent;
      this.ilNavigation.Images.SetKeyName(0, "Scenario");
      this.ilNavigation.Images.SetKeyName(1, "Treatment");
      this.ilNavigation.Images.SetKeyName(2, "UserFolder");
      this.ilNavigation.Images.SetKeyName(3, "SelectedFolder");
      this.ilNavigation.Images.SetKeyName(4, "Loop");
      this.ilNavigation.Images.SetKeyName(5, "NewFolder");
      this.ilNavigation.Images.SetKeyName(6, "Rename");
      this.ilNavigation.Images.SetKeyName(7, "Down");
      this.ilNavigation.Images.SetKeyName(8, "Up");
      this.ilNavigation.Images.SetKeyName(9, "Delete");
      this.ilNavigation.Images.SetKeyName(10, "Implement");
      this.ilNavigation.Images.SetKeyName(11, "Properties");
      // 
      // uiCommandMgr
      // 
      this.uiCommandMgr.BottomRebar = this.BottomRebar1;
      this.uiCommandMgr.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuEnable,
            this.mnuAddFolder,
            this.mnuDelete,
            this.mnuDisable,
            this.mnuImplement,
            this.mnuMoveDown,
            this.mnuMoveUp,
            this.mnuNodeProperties,
            this.mnuRemoveFolder,
            this.mnuRenameFolder});
      this.uiCommandMgr.ContainerControl = null;
      this.uiCommandMgr.ContextMenus.AddRange(new Janus.Windows.UI.CommandBars.UIContextMenu[] {
            this.cmNavigation});
      this.uiCommandMgr.Id = new System.Guid("01db4f4a-61dd-480d-a937-8040a140f957");
      this.uiCommandMgr.ImageList = this.ilNavigation;
      this.uiCommandMgr.LeftRebar = this.LeftRebar1;
      this.uiCommandMgr.RightRebar = this.RightRebar1;
      this.uiCommandMgr.TopRebar = this.TopRebar1;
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
      // mnuEnable
      // 
      this.mnuEnable.Key = "mnuEnable";
      this.mnuEnable.Name = "mnuEnable";
      this.mnuEnable.Text = "<Enable>";
      // 
      // mnuAddFolder
      // 
      this.mnuAddFolder.ImageIndex = 5;
      this.mnuAddFolder.Key = "mnuAddFolder";
      this.mnuAddFolder.Name = "mnuAddFolder";
      this.mnuAddFolder.Shortcut = System.Windows.Forms.Shortcut.Ins;
      this.mnuAddFolder.Text = "<Add Folder>";
      // 
      // mnuDisable
      // 
      this.mnuDisable.Key = "mnuDisable";
      this.mnuDisable.Name = "mnuDisable";
      this.mnuDisable.Text = "<Disable>";
      // 
      // mnuImplement
      // 
      this.mnuImplement.ImageIndex = 10;
      this.mnuImplement.Key = "mnuImplement";
      this.mnuImplement.Name = "mnuImplement";
      this.mnuImplement.Text = "<Implement>";
      // 
      // mnuMoveDown
      // 
      this.mnuMoveDown.ImageIndex = 7;
      this.mnuMoveDown.Key = "mnuMoveDown";
      this.mnuMoveDown.Name = "mnuMoveDown";
      this.mnuMoveDown.Text = "<MoveDown>";
      // 
      // mnuMoveUp
      // 
      this.mnuMoveUp.ImageIndex = 8;
      this.mnuMoveUp.Key = "mnuMoveUp";
      this.mnuMoveUp.Name = "mnuMoveUp";
      this.mnuMoveUp.Text = "<MoveUp>";
      // 
      // mnuNodeProperties
      // 
      this.mnuNodeProperties.ImageIndex = 11;
      this.mnuNodeProperties.Key = "mnuNodeProperties";
      this.mnuNodeProperties.Name = "mnuNodeProperties";
      this.mnuNodeProperties.Text = "<Properties>";
      // 
      // mnuRemoveFolder
      // 
      this.mnuRemoveFolder.ImageIndex = 9;
      this.mnuRemoveFolder.Key = "mnuRemoveFolder";
      this.mnuRemoveFolder.Name = "mnuRemoveFolder";
      this.mnuRemoveFolder.Shortcut = System.Windows.Forms.Shortcut.Del;
      this.mnuRemoveFolder.Text = "<Remove Folder>";
      // 
      // mnuRenameFolder
      // 
      this.mnuRenameFolder.ImageIndex = 6;
      this.mnuRenameFolder.Key = "mnuRenameFolder";
      this.mnuRenameFolder.Name = "mnuRenameFolder";
      this.mnuRenameFolder.Shortcut = System.Windows.Forms.Shortcut.F2;
      this.mnuRenameFolder.Text = "<Rename Folder>";
      // 
      // cmNavigation
      // 
      this.cmNavigation.CommandManager = this.uiCommandMgr;
      this.cmNavigation.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuAddFolder1,
            this.mnuRemoveFolder1,
            this.mnuDelete1,
            this.mnuRenameFolder1,
            this.Separator1,
            this.mnuImplement1,
            this.Separator4,
            this.mnuEnable1,
            this.mnuDisable1,
            this.Separator3,
            this.mnuMoveUp1,
            this.mnuMoveDown1,
            this.Separator5,
            this.mnuNodeProperties1});
      this.cmNavigation.Key = "cmNavigation";
      this.cmNavigation.Popup += new System.EventHandler(this.cmNavigation_Popup);
      // 
      // mnuAddFolder1
      // 
      this.mnuAddFolder1.Key = "mnuAddFolder";
      this.mnuAddFolder1.Name = "mnuAddFolder1";
      // 
      // mnuRemoveFolder1
      // 
      this.mnuRemoveFolder1.Key = "mnuRemoveFolder";
      this.mnuRemoveFolder1.Name = "mnuRemoveFolder1";
      // 
      // mnuRenameFolder1
      // 
      this.mnuRenameFolder1.Key = "mnuRenameFolder";
      this.mnuRenameFolder1.Name = "mnuRenameFolder1";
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
      // Separator4
      // 
      this.Separator4.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator4.Key = "Separator";
      this.Separator4.Name = "Separator4";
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
      // Separator3
      // 
      this.Separator3.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator3.Key = "Separator";
      this.Separator3.Name = "Separator3";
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
      // Separator5
      // 
      this.Separator5.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator5.Key = "Separator";
      this.Separator5.Name = "Separator5";
      // 
      // mnuNodeProperties1
      // 
      this.mnuNodeProperties1.Key = "mnuNodeProperties";
      this.mnuNodeProperties1.Name = "mnuNodeProperties1";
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
      this.TopRebar1.CommandManager = this.uiCommandMgr;
      this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
      this.TopRebar1.Location = new System.Drawing.Point(0, 0);
      this.TopRebar1.Name = "TopRebar1";
      this.TopRebar1.Size = new System.Drawing.Size(0, 0);
      this.TopRebar1.TabIndex = 0;
      // 
      // mnuAddFolder2
      // 
      this.mnuAddFolder2.Key = "mnuAddFolder";
      this.mnuAddFolder2.Name = "mnuAddFolder2";
      // 
      // mnuRemoveFolder2
      // 
      this.mnuRemoveFolder2.Key = "mnuRemoveFolder";
      this.mnuRemoveFolder2.Name = "mnuRemoveFolder2";
      // 
      // mnuRenameFolder2
      // 
      this.mnuRenameFolder2.Key = "mnuRenameFolder";
      this.mnuRenameFolder2.Name = "mnuRenameFolder2";
      // 
      // Separator2
      // 
      this.Separator2.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
      this.Separator2.Key = "Separator";
      this.Separator2.Name = "Separator2";
      // 
      // mnuMoveUp2
      // 
      this.mnuMoveUp2.Key = "mnuMoveUp";
      this.mnuMoveUp2.Name = "mnuMoveUp2";
      // 
      // mnuMoveDown2
      // 
      this.mnuMoveDown2.Key = "mnuMoveDown";
      this.mnuMoveDown2.Name = "mnuMoveDown2";
      // 
      // mnuDelete
      // 
      this.mnuDelete.ImageIndex = 9;
      this.mnuDelete.Key = "mnuDelete";
      this.mnuDelete.Name = "mnuDelete";
      this.mnuDelete.Shortcut = System.Windows.Forms.Shortcut.Del;
      this.mnuDelete.Text = "<Delete>";
      // 
      // mnuDelete1
      // 
      this.mnuDelete1.Key = "mnuDelete";
      this.mnuDelete1.Name = "mnuDelete1";
      // 
      // uiCommandMgr
      // 
      this.uiCommandMgr.SetContextMenu(this, this.cmNavigation);
      // 
      // NavigationTree
      // 
      this.LineColor = System.Drawing.Color.Black;
      this.DragDrop += new System.Windows.Forms.DragEventHandler(this.NavigationTree_DragDrop);
      this.DragOver += new System.Windows.Forms.DragEventHandler(this.NavigationTree_DragOver);
      this.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.NavigationTree_AfterLabelEdit);
      this.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.NavigationTree_AfterSelect);
      this.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.NavigationTree_BeforeLabelEdit);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NavigationTree_KeyDown);
      this.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.NavigationTree_ItemDrag);
      ((System.ComponentModel.ISupportInitialize)(this.uiCommandMgr)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmNavigation)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
      this.ResumeLayout(false);

		}
		#endregion
    
    [Description("Obtient le noeud racine du NavigationTree."),
    Category("NavigationTree Parameters")]
    public TreeNode RootNode
    {
      get
      {
        return rootNode;
      }
    }
    [Description("Obtient ou définit le mode d'utilisation du NavigationTree."),
    Category("NavigationTree Parameters"),
    DefaultValue(ScenarioViewMode.Design)]
    public ScenarioViewMode ScenarioView
    {
      get
      {
        return scenarioView;
      }
      // Setting the mode does not recompute the menu states; ControlMenusState runs again only on
      // the next AfterSelect.
      set
      {
        scenarioView = value;
      }
    }
    [Description("Obtient ou définit le Nom du scénario à afficher."),
    Category("NavigationTree Parameters")]
    public string ScenarioName
    {
      get
      {
        return scenarioName;
      }
      // Only the root label changes; the root's NavigationNode keeps its original Name. The new
      // value is also the name InitializeTreeview gives the root on the next load.
      set
      {
        scenarioName = value;
        if (rootNode != null)
        {
          rootNode.Text = value;
        }
      }
    }

		#region Constructor
		/// <summary>
		/// Order matters here. InitializeComponent creates the commands that InitializeText labels,
		/// and resMgr must exist before the default scenario name and the texts are read.
		/// InitializeTreeview runs last so the root gets that name.
		/// </summary>
		public NavigationTree()
		{
			// Dcl
			// ------------------------------------------------
			InitializeComponent();
      resMgr = new PaseoRessourcesManager();
      scenarioName = resMgr.GetRessource("Common.Info.Scenario");

			// Inits
			// ------------------------------------------------
			// Control Properties
			ImageList = ilNavigation;
			ShowRootLines = false;
			// Label editing is switched on for the whole control; NavigationTree_BeforeLabelEdit
			// then decides per node and per mode.
			LabelEdit = true;
			
			// Events
			AllowDrop = true;
      
      InitializeText();
      InitializeTreeview();
		}
		#endregion

    #region AddUserFolder
    /// <summary>
    /// Adds a folder under the selected node when it is the scenario or a user folder, selects it
    /// and opens its label for editing. Returns null when nothing is selected or the node is of any
    /// other type.
    /// </summary>
    private TreeNode AddUserFolder()
    {
      if (SelectedNode == null)
      {
        return null;
      }
      PaseoObjectType selectedType = GetNodeType(SelectedNode);
      if (selectedType == PaseoObjectType.Scenario || selectedType == PaseoObjectType.UserFolder)
      {
        string newFolderName = resMgr.GetRessource("Controls.NewFolder");
        // The localized base name goes through newFolderIndexor, which knows each folder name
        // declared so far and uses the "{1} ({0})" pattern set in InitializeTreeview.
        newFolderName = newFolderIndexor.GetNewFileName(newFolderName);
        TreeNode nd = AddNavigationTreeNode(SelectedNode, 
          newFolderName,PaseoObjectType.UserFolder);
        nd.EnsureVisible();
        SelectedNode = nd;
        // The label opens for editing at once so the user can type a real name; confirming it
        // reaches NavigationTree_AfterLabelEdit, which copies the label into the model.
        nd.BeginEdit();
        return nd;
      }
      return null;
    }
    #endregion

    #region AddChilds
    /// <summary>
    /// Depth-first rebuild: each child's subtree is created before the child is expanded, so Expand
    /// acts on a node that already has its children. AddNavigationTreeNode raises HasChanged for
    /// each added node, so a load fires it once per node.
    /// </summary>
    private void AddChilds(TreeNode parentNode, NavigationNodeCollection childs)
    {
      foreach (NavigationNode nn in childs)
      {
        TreeNode nd = AddNavigationTreeNode(parentNode, nn);
        AddChilds(nd, nn.Childs);
        if (nn.Expanded)
        {
          nd.Expand();
        }
      }
    }
    #endregion

    #region ControlMenusState
    /// <summary>
    /// Starts from a fully disabled and hidden state, so with no selection, or outside Design mode,
    /// every command stays off. The branches below then switch on what fits the selected node.
    /// </summary>
    private void ControlMenusState()
    {
      // Desactivation de l'ensemble des menus
      mnuAddFolder.Enabled = Janus.Windows.UI.InheritableBoolean.False;
      mnuMoveDown.Enabled = Janus.Windows.UI.InheritableBoolean.False;
      mnuMoveUp.Enabled = Janus.Windows.UI.InheritableBoolean.False;
      mnuRemoveFolder.Enabled = Janus.Windows.UI.InheritableBoolean.False;
      mnuRemoveFolder.Visible = Janus.Windows.UI.InheritableBoolean.False;
      mnuRenameFolder.Enabled = Janus.Windows.UI.InheritableBoolean.False;
      mnuDelete.Visible = Janus.Windows.UI.InheritableBoolean.False;
      mnuImplement.Visible = Janus.Windows.UI.InheritableBoolean.False;
      mnuEnable.Visible = Janus.Windows.UI.InheritableBoolean.False;
      mnuDisable.Visible = Janus.Windows.UI.InheritableBoolean.False;
      mnuNodeProperties.Visible = Janus.Windows.UI.InheritableBoolean.False;

      // Si le mode de vue est en mode design
      if (SelectedNode != null && scenarioView == ScenarioViewMode.Design)
      {
        // Activation des menus en fonction du noeud séléctionée
        if (SelectedNode.Equals(rootNode))
        {
          // The scenario root may only receive new folders; it cannot be moved, renamed or
          // removed.
          mnuAddFolder.Enabled = Janus.Windows.UI.InheritableBoolean.True;
          mnuMoveDown.Enabled = Janus.Windows.UI.InheritableBoolean.False;
          mnuMoveUp.Enabled = Janus.Windows.UI.InheritableBoolean.False;
          mnuRemoveFolder.Enabled = Janus.Windows.UI.InheritableBoolean.False;
          mnuRemoveFolder.Visible = Janus.Windows.UI.InheritableBoolean.False;
          mnuRenameFolder.Enabled = Janus.Windows.UI.InheritableBoolean.False;
          mnuDelete.Visible = Janus.Windows.UI.InheritableBoolean.False;
          mnuImplement.Visible = Janus.Windows.UI.InheritableBoolean.False;
          mnuEnable.Visible = Janus.Windows.UI.InheritableBoolean.False;
          mnuDisable.Visible = Janus.Windows.UI.InheritableBoolean.False;
          mnuNodeProperties.Visible = Janus.Windows.UI.InheritableBoolean.False;
        }
        else
        {
          // Tag must hold a NavigationNode, as AddNavigationTreeNode sets for each node it
          // creates.
          NavigationNode nn = (NavigationNode)SelectedNode.Tag;
          switch (nn.Type)
          {
            // Treatments and loops can be moved and renamed and show the forwarded commands
            // (delete, implement, enable, disable, properties), but cannot receive folders.
            case PaseoObjectType.Treatment:
            case PaseoObjectType.Loop:
              mnuAddFolder.Enabled = Janus.Windows.UI.InheritableBoolean.False;
              mnuMoveDown.Enabled = Janus.Windows.UI.InheritableBoolean.True;
              mnuMoveUp.Enabled = Janus.Windows.UI.InheritableBoolean.True;
              mnuRemoveFolder.Enabled = Janus.Windows.UI.InheritableBoolean.False;
              mnuRemoveFolder.Visible = Janus.Windows.UI.InheritableBoolean.False;
              mnuRenameFolder.Enabled = Janus.Windows.UI.InheritableBoolean.True;
              mnuDelete.Visible = Janus.Windows.UI.InheritableBoolean.True;
              mnuImplement.Visible = Janus.Windows.UI.InheritableBoolean.True;
              mnuEnable.Visible = Janus.Windows.UI.InheritableBoolean.True;
              mnuDisable.Visible = Janus.Windows.UI.InheritableBoolean.True;
              mnuNodeProperties.Visible = Janus.Windows.UI.InheritableBoolean.True;
              break;
            // User folders, and any other type, get the folder commands: add, move, rename and
            // remove, with the forwarded commands hidden.
            case PaseoObjectType.UserFolder:
            default:
              mnuAddFolder.Enabled = Janus.Windows.UI.InheritableBoolean.True;
              mnuMoveDown.Enabled = Janus.Windows.UI.InheritableBoolean.True;
              mnuMoveUp.Enabled = Janus.Windows.UI.InheritableBoolean.True;
              mnuRemoveFolder.Enabled = Janus.Windows.UI.InheritableBoolean.True;
              mnuRemoveFolder.Visible = Janus.Windows.UI.InheritableBoolean.True;
              mnuRenameFolder.Enabled = Janus.Windows.UI.InheritableBoolean.True;
              mnuDelete.Visible = Janus.Windows.UI.InheritableBoolean.False;
              mnuImplement.Visible = Janus.Windows.UI.InheritableBoolean.False;
              mnuEnable.Visible = Janus.Windows.UI.InheritableBoolean.False;
              mnuDisable.Visible = Janus.Windows.UI.InheritableBoolean.False;
              mnuNodeProperties.Visible = Janus.Windows.UI.InheritableBoolean.False;
              break;
          }
        }
      }
    }
    #endregion
    
    #region GetNavigationNodeCollection
    /// <summary>
    /// Rebuilds the model from the visible tree. Each NavigationNode in Tag is updated in place
    /// with its node's expansion state and with its children in current display order, then
    /// collected. For example, an expanded folder A holding treatment T yields A with Expanded true
    /// and Childs [T].
    /// </summary>
    private NavigationNodeCollection GetNavigationNodeCollection(TreeNodeCollection nodes)
    {
      NavigationNodeCollection lstNodes = new NavigationNodeCollection();
      foreach (TreeNode nd in nodes)
      {
        NavigationNode nn = (NavigationNode)nd.Tag;
        // Remise à jour de l'état d'etension
        nn.Expanded = nd.IsExpanded;
        // Remise à jour des childs
        nn.Childs = GetNavigationNodeCollection(nd.Nodes);
        lstNodes.Add(nn);
      }
      return lstNodes;
    }
    #endregion

    #region GetNodeByKey
    /// <summary>
    /// Pre-order depth-first search on Name, which holds the NavigationNode ID. A node is tested
    /// before its descendants, the first match wins, and null means no node in the collection or
    /// below it has the key.
    /// </summary>
    private TreeNode GetNodeByKey(string key, TreeNodeCollection nodes)
    {
      foreach (TreeNode nd in nodes)
      {
        if (nd.Name == key) 
        {
          return nd;
        }
        TreeNode n = GetNodeByKey (key, nd.Nodes); // recursivité
        if (n != null) 
        {
          return n;
        }
      }
      return null;   // Pas trouvé
    }
    #endregion

    #region NodeHasChild
    /// <summary>
    /// True when child lies anywhere below parentNode, at any depth, not only among its direct
    /// children. NavigationTree_DragOver uses it to refuse dropping a node into its own subtree.
    /// </summary>
    private bool NodeHasChild(TreeNode parentNode, TreeNode child)
    {
      bool exists = false;
      foreach (TreeNode nd in parentNode.Nodes)
      {
        if (nd.Equals(child))
        {
          return true;
        }
        else
        { 
          exists = NodeHasChild (nd, child);
          if (exists) 
          {
            break;
          }
        }
      }
      return exists;
    }
    #endregion

    
		#region InitializeText
    /// <summary>
    /// Replaces the designer's bracketed placeholder texts with localized resource strings.
    /// </summary>
    private void InitializeText()
    {
      mnuAddFolder.Text = resMgr.GetRessource("Controls.AddFolder");
      mnuMoveDown.Text = resMgr.GetRessource("Controls.Down");
      mnuMoveUp.Text = resMgr.GetRessource("Controls.Up");
      mnuRenameFolder.Text = resMgr.GetRessource("Controls.RenameFolder");
      mnuRemoveFolder.Text = resMgr.GetRessource("Controls.RemoveFolder");
      mnuDelete.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Delete");
      mnuImplement.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Implement");
      mnuEnable.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Enable");
      mnuDisable.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Disable");
      mnuNodeProperties.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Properties");
    }
    
		#endregion
   
    #region InitializeTreeview
    /// <summary>
    /// Discards all nodes and starts a fresh folder-name set, so names from a previously loaded
    /// scenario no longer count as taken. The indexor must exist before AddNavigationTreeNode runs,
    /// because that method registers user folder names in it.
    /// </summary>
    private void InitializeTreeview()
    {
      Nodes.Clear();
      newFolderIndexor = new DuplicateFileNamesManager();
      newFolderIndexor.RootName = "{1} ({0})";
      // The three-argument overload gives the root a newly generated GUID as its ID.
      rootNode = AddNavigationTreeNode(null, scenarioName, PaseoObjectType.Scenario);
    }
    #endregion
   
    #region MoveDown
    /// <summary>
    /// Moves the selected node one place down. If it is the last child of a parent that is not a
    /// loop, it leaves the parent and lands after the parent's next sibling. For root [A(x), B]
    /// with x selected, the result is [A, B, x]. Children of a loop only move among themselves.
    /// </summary>
    private void MoveDown()
    {
      if (SelectedNode != null)
      {
        TreeNode nextNode = SelectedNode.NextNode;
        if (nextNode == null && SelectedNode.Parent != null)
        {
          NavigationNode nn = (NavigationNode)SelectedNode.Parent.Tag;
          if (nn.Type != PaseoObjectType.Loop) 
          {
            nextNode = SelectedNode.Parent.NextNode;
          }
        }
        if (nextNode != null)
        {
          // The clone is inserted before the original is removed, so the target index is counted
          // against the current list. In [a, b, c] with a selected, b has index 1, so the clone
          // goes to 2, giving [a, b, a', c]; removing a leaves [b, a', c].
          TreeNode nd = (TreeNode)SelectedNode.Clone();
          nextNode.Parent.Nodes.Insert(nextNode.Index + 1, nd);
          SelectedNode.Remove();
          nd.EnsureVisible();
          SelectedNode = nd;
          RaiseEventHasChanged();
        }
      }
    }
    #endregion
   
    #region MoveUp
    /// <summary>
    /// Mirror of MoveDown. As the first child of a parent that is not a loop, the node goes before
    /// the parent's previous sibling, so root [A, B(y)] with y selected becomes [y, A, B].
    /// </summary>
    private void MoveUp()
    {
      if (SelectedNode != null)
      {
        TreeNode prevNode = SelectedNode.PrevNode;
        if (prevNode == null && SelectedNode.Parent != null)
        {
          NavigationNode nn = (NavigationNode)SelectedNode.Parent.Tag;
          if (nn.Type != PaseoObjectType.Loop) 
          {
            prevNode = SelectedNode.Parent.PrevNode;
          }
        }
        if (prevNode != null)
        {
          TreeNode nd = (TreeNode)SelectedNode.Clone();
          // Inserting at the previous node's index puts the clone in front of it. In [a, b, c]
          // with c selected, b has index 1, giving [a, c', b, c] and then [a, c', b].
          prevNode.Parent.Nodes.Insert(prevNode.Index, nd);
          SelectedNode.Remove();
          nd.EnsureVisible();
          SelectedNode = nd;
          RaiseEventHasChanged();
        }
      }
    }
    #endregion
   
		#region RaiseEventHasChanged
		/// <summary>
		/// Does nothing when no handler is attached. Handlers get empty EventArgs and must read the
		/// tree, or call GetNavigationView, to learn what changed.
		/// </summary>
		private void RaiseEventHasChanged()
		{
			if (HasChangedEvent != null)
			{
				HasChangedEvent(this, new EventArgs());
			}
		}
		#endregion
    
    #region RenameUserFolder
    /// <summary>
    /// Starts label editing on any selected node except the scenario root;
    /// NavigationTree_BeforeLabelEdit still cancels it outside Design mode.
    /// </summary>
    private void RenameUserFolder()
    {
      if (SelectedNode != null)
      {
        NavigationNode nn = (NavigationNode)SelectedNode.Tag;
        if (nn.Type != PaseoObjectType.Scenario)
        {
          SelectedNode.BeginEdit();
        }
      }
    }
    #endregion
		

		#region Methods
		#region AddNavigationTreeNode (Overload)
		/// <summary>
		/// Nodes added through this overload get a fresh GUID string as their ID.
		/// </summary>
		public TreeNode AddNavigationTreeNode(TreeNode parentNode, string name, PaseoObjectType type) 
		{
			return AddNavigationTreeNode(parentNode, name, type, Guid.NewGuid().ToString());
		}
		public TreeNode AddNavigationTreeNode(TreeNode parentNode, string name, PaseoObjectType type, string id) 
		{
			NavigationNode nn = new NavigationNode(name, type, id);
			return AddNavigationTreeNode(parentNode, nn);
		}
    /// <summary>
    /// Builds the TreeNode for a model node. Name takes the ID so GetNodeByKey can find it, and the
    /// image key is the type's enum name, which matches the Scenario, Treatment, UserFolder and
    /// Loop keys of ilNavigation.
    /// </summary>
    public TreeNode AddNavigationTreeNode(TreeNode parentNode, NavigationNode nn)
    {
      TreeNode newNode = new TreeNode(nn.Name);
      newNode.Name = nn.ID;
      newNode.ImageKey = nn.Type.ToString();
      newNode.SelectedImageKey = newNode.ImageKey;
      if(nn.Type == PaseoObjectType.UserFolder)
      {
        // A user folder shows a different image while selected, and its name is registered so
        // later new folders avoid it.
        newNode.SelectedImageKey = "SelectedFolder";
        newFolderIndexor.DeclareFileName(nn.Name);
      }
      else if(nn.Type == PaseoObjectType.Treatment || nn.Type == PaseoObjectType.Loop) 
      {
        PaseoStatus ns = nn.Status;
        // Disabled treatments and loops are drawn struck through.
        if (ns == PaseoStatus.Disable) 
        {
          newNode.NodeFont = new Font(Font, FontStyle.Strikeout);
          newNode.ForeColor = SystemColors.WindowText;											
        }
      }
      // Modele de la classe de type NavigationNode
      newNode.Tag = nn;

      
      if (parentNode != null)
      {
        // When the target is the scenario root but a user folder is selected, the node goes into
        // that folder instead. A caller passing the root while a folder is selected therefore adds
        // inside the folder.
        if (GetNodeType(parentNode) == PaseoObjectType.Scenario 
          && SelectedNode != null && GetNodeType(SelectedNode) == PaseoObjectType.UserFolder)
        {
          parentNode = SelectedNode;
        }
        parentNode.Nodes.Add(newNode);
        // Expanding the parent makes the new node visible.
        parentNode.Expand();
      }
      else 
      {
        // A null parent adds a top-level node; InitializeTreeview uses this for the root.
        Nodes.Add(newNode);
      }
      RaiseEventHasChanged();
      return newNode;
    }
    #endregion
    
    #region GetNavigationView
    /// <summary>
    /// Returns the scenario root's children only, not the root itself, after refreshing them
    /// through GetNavigationNodeCollection.
    /// </summary>
    public NavigationView GetNavigationView()
    {
      NavigationView Nav = new NavigationView();
      Nav.Childs = GetNavigationNodeCollection(rootNode.Nodes);
      return Nav;
    }
    #endregion
    
    #region GetNodeByKey
    public TreeNode GetNodeByKey(string key) 
    {
      return GetNodeByKey(key, Nodes);
    }
		#endregion
    
    #region GetNodeType
    /// <summary>
    /// node.Tag must hold a NavigationNode, as it does for nodes made by AddNavigationTreeNode.
    /// </summary>
    public PaseoObjectType GetNodeType(TreeNode node)
    {
      NavigationNode nn = (NavigationNode)node.Tag;
      return nn.Type;
    }
    #endregion
    
    #region LoadNavigationView
    /// <summary>
    /// Replaces the whole tree. The old nodes and folder-name set are discarded, the view's
    /// children are added under a new root, and the root is expanded.
    /// </summary>
    public void LoadNavigationView(NavigationView navigationView)
    {
      InitializeTreeview();
      
      AddChilds(rootNode, navigationView.Childs);
      rootNode.Expand();
    }
    #endregion

    #region RemoveUserFolder
    /// <summary>
    /// Removes a user folder after a yes/no confirmation but keeps its contents. The children are
    /// copied out first, because removing the folder takes them with it. They are then appended at
    /// the end of the folder's parent and the first of them is selected. For root [A(t1, t2), B],
    /// removing A gives [B, t1, t2].
    /// </summary>
    public void RemoveUserFolder()
    {
      if(SelectedNode != null)
      {
        NavigationNode nn = (NavigationNode)SelectedNode.Tag;
        if (nn.Type == PaseoObjectType.UserFolder)
        {
          DialogResult result = MessageBox.Show(resMgr.GetRessource("Controls.Messages.DeleteFolder"), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
          if(result == DialogResult.Yes)
          {
            TreeNode[] nds = new TreeNode[SelectedNode.Nodes.Count];
            SelectedNode.Nodes.CopyTo(nds,0);
            TreeNode userNode = SelectedNode.Parent;
            // The folder's current label text is what gets released from the name set.
            newFolderIndexor.RemoveFileName(SelectedNode.Text);
            SelectedNode.Remove();
            if (nds.Length > 0)
            {
              userNode.Nodes.AddRange(nds);
              SelectedNode = nds[0];
            }
            RaiseEventHasChanged();
          }
        }
      }
    }
    #endregion
		#endregion
    

    #region cmNavigation_Popup
    private void cmNavigation_Popup(object sender, EventArgs e)
    {
    }
    #endregion

    #region NavigationTree_AfterLabelEdit
    /// <summary>
    /// e.Label is null when the edit is cancelled; the model then keeps its name and no change is
    /// raised.
    /// </summary>
    private void NavigationTree_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
    {
      NavigationNode nn = (NavigationNode)e.Node.Tag;
      if (e.Label != null)
      {
        nn.Name = e.Label;
        RaiseEventHasChanged();
      }
    }
    #endregion

    #region NavigationTree_AfterSelect
    /// <summary>
    /// Menu states follow the selection and are recomputed after each select.
    /// </summary>
    private void NavigationTree_AfterSelect(object sender, TreeViewEventArgs e)
    {
      ControlMenusState();
    }
    #endregion
    
    #region NavigationTree_BeforeLabelEdit
    /// <summary>
    /// In Design mode every node but the scenario root can be relabelled; in every other mode all
    /// label edits are cancelled.
    /// </summary>
    private void NavigationTree_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
    {
      if (scenarioView == ScenarioViewMode.Design)
      {
        PaseoObjectType cmdType = GetNodeType(e.Node);
        if (cmdType == PaseoObjectType.Scenario)
        {
          e.CancelEdit = true;
          return;
        }
      }
      else
      {
        e.CancelEdit = true;
      }
    }
    #endregion
    
    #region NavigationTree_DragDrop
    /// <summary>
    /// Moves the dragged node under the node at the drop point, after its existing children.
    /// DragDrop only fires where DragOver left a Move effect, so the target is a folder or the root
    /// outside the dragged subtree. The clone is added before the original is removed and then
    /// becomes the selection.
    /// </summary>
    private void NavigationTree_DragDrop(object sender, DragEventArgs e)
    {
      Point targetPoint = PointToClient(new Point(e.X, e.Y));
      TreeNode targetNode = GetNodeAt(targetPoint);
      if (targetNode != null && e.Data.GetDataPresent(typeof(TreeNode)))
      {
        TreeNode sourceNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
        TreeNode cloneNode = (TreeNode)sourceNode.Clone();
        targetNode.Nodes.Add(cloneNode);
        sourceNode.Remove();
        SelectedNode = cloneNode;
        RaiseEventHasChanged();
      }
      else
      {
        e.Effect = DragDropEffects.None;
      }
    }
    #endregion
    
    #region NavigationTree_DragOver
    /// <summary>
    /// Allows a move only onto a user folder or the scenario root that is not the dragged node, not
    /// its current parent and not anywhere in its subtree. The last check stops a folder from being
    /// dropped into itself.
    /// </summary>
    private void NavigationTree_DragOver(object sender, DragEventArgs e)
    {
      Point targetPoint = PointToClient(new Point(e.X, e.Y));
      TreeNode targetNode = GetNodeAt(targetPoint);
      if (targetNode != null && e.Data.GetDataPresent(typeof(TreeNode)))
      {
        TreeNode sourceNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
        if (targetNode.Equals(sourceNode) || targetNode.Equals(sourceNode.Parent))
        {
          e.Effect = DragDropEffects.None;
        }
        else
        {
          NavigationNode nn = (NavigationNode)targetNode.Tag;
          if (nn.Type == PaseoObjectType.UserFolder || nn.Type == PaseoObjectType.Scenario)
          {
            if (NodeHasChild(sourceNode, targetNode))
            {
              e.Effect = DragDropEffects.None;
            }
            else
            {
              e.Effect = DragDropEffects.Move;
            }
          }
          else
          {
            e.Effect = DragDropEffects.None;
          }
        }
      }
      else
      {
        e.Effect = DragDropEffects.None;
      }
    }
    #endregion
    
    #region NavigationTree_ItemDrag
    /// <summary>
    /// Drags start only in Design mode, never from the root, and never for a child of a loop. Loop
    /// contents therefore stay in their loop, as they do with MoveUp and MoveDown.
    /// </summary>
    private void NavigationTree_ItemDrag(object sender, ItemDragEventArgs e)
    {
      if (scenarioView == ScenarioViewMode.Design && e.Item != null && e.Item is TreeNode)
      {
        if (!e.Item.Equals(rootNode))
        {
          TreeNode nd = (TreeNode)e.Item;
          TreeNode parentNode = nd.Parent;
          NavigationNode nn = (NavigationNode)parentNode.Tag;
          if (nn.Type != PaseoObjectType.Loop)
          {
            DoDragDrop((TreeNode)e.Item, DragDropEffects.Move);
          }
        }
      }
    }
    #endregion
    
    #region NavigationTree_KeyDown
    /// <summary>
    /// Keys act in every mode except ExecutionMonitor. Each action checks node types itself and
    /// ignores the menu enabled states. Up and Down move the node only with Ctrl and Shift held;
    /// plain arrows are left to the tree's own handling.
    /// </summary>
    private void NavigationTree_KeyDown(object sender, KeyEventArgs e)
    {
      if (scenarioView == ScenarioViewMode.ExecutionMonitor) return;

      switch (e.KeyCode)
      {
        case Keys.Insert:
          AddUserFolder();
          break;
        case Keys.Delete:
          RemoveUserFolder();
          break;
        case Keys.F2:
          RenameUserFolder();
          break;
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
      }
    }
    #endregion
    
    #region uiCommandMgr_CommandClick
    /// <summary>
    /// Dispatches on the command Key. The context-menu copies share their keys with the manager's
    /// commands, so a click on either lands here.
    /// </summary>
    private void uiCommandMgr_CommandClick(object sender, CommandEventArgs e)
    {
      switch (e.Command.Key)
      {
        case "mnuAddFolder":
          AddUserFolder();
          break;
        case "mnuMoveDown":
          MoveDown();
          break;
        case "mnuMoveUp":
          MoveUp();
          break;
        case "mnuRenameFolder":
          RenameUserFolder();
          break;
        case "mnuRemoveFolder":
          RemoveUserFolder();
          break;
        // Les commandes suivantes sont traités dans l'evenement NavigationTreeQuery de l'objet NavigationTree
        case "mnuDelete":
        case "mnuImplement":
        case "mnuEnable":
        case "mnuDisable":
        case "mnuNodeProperties":
          // Forwarded commands reach the host with the selected node's model and the Janus
          // arguments, and do nothing when no one subscribes. ControlMenusState makes them visible
          // only while a treatment or loop is selected.
          if (TreeNavigationQueryEvent != null)
          { 
            NavigationNode nn = (NavigationNode)SelectedNode.Tag;
            TreeNavigationQueryEvent(this, nn, e);
          }
          break;
      }
    }
    #endregion
		

		#region Custom Events
		#region HasChanged
		/// <summary>
		/// Custom accessors store handlers in HasChangedEvent, so RaiseEventHasChanged can test for
		/// subscribers before invoking them.
		/// </summary>
		public event EventHandler HasChanged
		{
			add { HasChangedEvent += value; }
			remove { HasChangedEvent -= value; }
		}
		#endregion
		#region NavigationTreeQuery
		public event NavigationQueryEventHandler NavigationTreeQuery
		{
			add { TreeNavigationQueryEvent += value; }
			remove { TreeNavigationQueryEvent -= value; }
		}
		#endregion
		#endregion

    
	} // NavigationTree
} // Mitanor.Controls.TreeView
