/*
 * Lets the user choose which Windows services belong to a saved selection, using two list views:
 * available services docked left and selected ones docked right. The constructor loads the saved
 * selection from the parameter manager PM, enumerates installed services, builds one icon per
 * service from the executable named in its registry ImagePath, and then splits the services
 * between the two lists. The sorted lists services and selectedServices, both keyed by service
 * name, and indexCollection, which maps each name to its icon index, are the state every method
 * shares. Moving items with the arrow buttons or a double-click updates selectedServices and hands
 * it to PM, while PM.SaveDocument is called only when Accept is pressed.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.ServiceProcess;
using System.Resources;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

#endregion

namespace ZalreVan
{
	public class SysarelProcessSelect : Mitanor.Controls.CommonForms.frmTouchyBase
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Starts empty at 32x32 pixels and is filled in Initialize with one image per service,
		/// keyed by service name; both list views draw their icons from it.
		/// </summary>
		private System.Windows.Forms.ImageList ilServicesIcons;
		/// <summary>
		/// Holds the arrow images loaded from the form resources: BtnAdd uses index 0 and BtnRemove
		/// index 1.
		/// </summary>
		private System.Windows.Forms.ImageList ilGUI;
		private System.Windows.Forms.Button BtnAdd;
		private System.Windows.Forms.Button BtnRemove;
		/// <summary>
		/// Lists installed services that are not keys of selectedServices; each item's Tag is the
		/// service name and its Text the display name.
		/// </summary>
		private System.Windows.Forms.ListView lvServices;
		private System.Windows.Forms.ColumnHeader chServiceName;
		private System.Windows.Forms.ColumnHeader chDescription;
		private Janus.Windows.UI.Dock.UIPanelManager uiPanelMgr;
		private Janus.Windows.UI.Dock.UIPanel uiPanelServices;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanelServicesContainer;
		private Janus.Windows.UI.Dock.UIPanel uiPanelSelectedServices;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanelSelectedServicesContainer;
		private Janus.Windows.UI.Dock.UIPanel uiPanelCommands;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanelCommandsContainer;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Lists services whose name is a key of selectedServices; items move between the two lists
        /// as clones, so Tag and icon index travel with them.
        /// </summary>
        private System.Windows.Forms.ListView lvSelectedServices;
        private System.Windows.Forms.ColumnHeader chSelectedServiceName;
        private System.Windows.Forms.ColumnHeader chSelectedDescription;

        #region Properties

        // Liste des services sélectionnés.
        private SortedList selectedServices;

        // Liste des services disponibles
        private SortedList services;

        // Gestionnaire de paramètres XML
        private Mitanor.MelnoRen.XML.ParamManager PM;
        
        // Liste des index des icones des différents services récupérés
        private Hashtable indexCollection;

        #endregion

        #region Constructor

		public SysarelProcessSelect()
		{
			InitializeComponent();

            PM = new Mitanor.MelnoRen.XML.ParamManager();
            selectedServices = PM.GetSelectedServices();
            
            // InitializeText needs the column headers and panels that InitializeComponent has just
            // created.
            InitializeText();
            
            // Initialize must run before PopulateServices, because it fills services and
            // indexCollection, which PopulateServices reads for every item.
            Initialize();

            PopulateServices();
		}

        #endregion

        #region Afficheage des icones

        private void InitializeText()
        {
            // Each caption is looked up by resource key and replaces a placeholder text set in
            // InitializeComponent; both description headers share one key and both name headers
            // share another.
            this.Text = resMgr.GetRessource("ProcessController.Text.FormServicesTitle");
            this.chDescription.Text = resMgr.GetRessource("ProcessController.Text.ServiceDescription");
            this.chSelectedDescription.Text = resMgr.GetRessource("ProcessController.Text.ServiceDescription");
            this.chSelectedServiceName.Text = resMgr.GetRessource("ProcessController.Menus.ServiceName");
            this.chServiceName.Text = resMgr.GetRessource("ProcessController.Menus.ServiceName");
            // This caption reuses a menu label, so its & characters, which mark keyboard mnemonics
            // in menu text, are stripped.
            this.uiPanelCommands.Text = resMgr.GetRessource("ScenarioDesigner.Menus.ExecutionCommands").Replace("&", string.Empty);
            this.uiPanelServices.Text = resMgr.GetRessource("ServicesController.Text.ServiceAvailable");
            this.uiPanelSelectedServices.Text = resMgr.GetRessource("ServicesController.Text.ServiceSelected");
        }

        /// <summary>
        /// Coeur de la méthode permettant de chercher toutes les icones des différents services.
        /// </summary>
        /// Cette méthode ajoute les icones des services à l'ImageList ilServicesIcons, qui est
        /// ensuite reliée aux ListViews lvServices et lvSelectedServices.
        private void Initialize()
        {
            // On crée une nouvelle liste qui contiendra tous les services.
            services = new SortedList();

            // On instancie le gestionnaire de registre pour Windows.
            Mitanor.MelnoRen.RegistryOps.RegistryManager Registry = new Mitanor.MelnoRen.RegistryOps.RegistryManager();

            // Clé de registre des services sous Windows.
            string servicesKey = @"SYSTEM\CurrentControlSet\Services";

            // Classe permettant d'extraire les icones windows des documents, des exécutables et des dlls.
            Mitanor.MelnoRen.ToolBox.ExtractSystemIcon ExtractedIcons = new Mitanor.MelnoRen.ToolBox.ExtractSystemIcon();

            // Récupération des services sous Windows.
            // Mono on Unix cannot list services (NotImplementedException): the lists stay empty.
            ServiceController[] _services;
            try
            {
                _services = ServiceController.GetServices();
            }
            catch (NotImplementedException)
            {
                _services = new ServiceController[0];
            }

            // Initialisation de la Hashtable contenant la liste des index des icones pour les services.
            this.indexCollection = new Hashtable();

            // On boucle l'ensemble des services pour extraire leur icone de l'exécutable si possible
            // Si le service a un icone dans son exécutable alors il l'ajoute à la liste des icones
            // sinon il récupère l'icone par défaut des services.
            foreach (ServiceController service in _services)
            {
                // On ajoute chaque service à la liste.
                services[service.ServiceName] = service;

                // On initialise un icone par défaut pour les services.
                System.Drawing.Image serviceImage = ExtractedIcons.GetFirstSystemIcon(Assembly.GetExecutingAssembly().Location);

                // On récupère la clé registre du service en cours dans la boucle.
                string fullKeyServices = string.Format(@"{0}\{1}", servicesKey, service.ServiceName);
                // The ImagePath value is read under CurrentControlSet, like the descriptions; a
                // service without an ImagePath value gets an empty path and the default icon.
                string sPath = Convert.ToString(Registry.GetHKLMValue(fullKeyServices, "ImagePath"));

                // Expression régulière pour récupérer le nom ne contenant pas d'espace du fichier 
                // exécutable du service présent dans la clé registre.
                string sPattern = "(\")?(?<path>(\\w{1,1}:[\\w\\s\\\\]+)\\.\\w{3,3})(\")?";
                // The path group needs a drive letter and a colon, then word characters, spaces or
                // backslashes, then a dot and a three-character extension, with optional quotes
                // around it. For "C:\Program Files\App\svc.exe" -k x the group is C:\Program
                // Files\App\svc.exe, while %SystemRoot%\system32\svc.exe has no drive letter, does
                // not match, and gets the default icon.
                Regex regex = new Regex(sPattern);
                Match m = regex.Match(sPath);

                // S'il il trouve un chemin d'accès dans le champs "ImagePath" alors il va essayer de récupérer
                // l'icone de cet exécutable.
                if (m.Success)
                {
                    // On récupère l'icone du service à partir de son exécutable
                    Image icone = ExtractedIcons.GetFirstSystemIcon(m.Groups["path"].ToString());

                    // S'il a reussit à récupérer l'icone à partir de l'EXE on l'ajoute sinon on ajoute l'icone par défaut.
                    if (icone != null)
                    {
                        // Each of the three branches adds exactly one image, so Images.Count - 1
                        // below is the index of the image just added for this service.
                        ilServicesIcons.Images.Add(service.ServiceName, icone);
                    }
                    else
                    {
                        ilServicesIcons.Images.Add(service.ServiceName, serviceImage);
                    }
                }
                else
                {
                    ilServicesIcons.Images.Add(service.ServiceName, serviceImage);
                }

                // On ajoute le service à la hashtable indexCollection qui contient l'index de son icone.
                indexCollection.Add(service.ServiceName, ilServicesIcons.Images.Count - 1);
            }

            // On affecte à la liste des services disponibles et à la liste des services sélectionnés un ImageList
            // comportant les images des différents services
            lvServices.SmallImageList = ilServicesIcons;
            lvServices.LargeImageList = ilServicesIcons;
            // The designer sets no LargeImageList on lvSelectedServices; with both lists sharing
            // one ImageList, an item cloned from one list to the other keeps a valid icon index.
            lvSelectedServices.SmallImageList = ilServicesIcons;
            lvSelectedServices.LargeImageList = ilServicesIcons;
        }

        #endregion

        #region Affichage des services

        /// <summary>
        /// Méthode permettant d'afficher les éléments de la liste des services.
        /// </summary>
        public void PopulateServices()
        {
            // When no service was found, as with the empty array on Mono, both lists stay empty.
            if (services.Count > 0)
            {
                // On instancie le gestionnaire de registre pour Windows.
                Mitanor.MelnoRen.RegistryOps.RegistryManager Registry = new Mitanor.MelnoRen.RegistryOps.RegistryManager();

                // On boucle l'ensemble des services disponibles et on les affiche dans l'une ou l'autre des listes.
                foreach (string service in services.Keys)
                {
                    // Si le service est sélectionné alors il va dans la liste des services sélectionnés
                    // sinon il va dans la liste des services disponibles.
                    if (selectedServices.ContainsKey(service))
                    {
                        // A selected service shows the name stored in selectedServices, not its
                        // current DisplayName. A saved name that is no longer installed is never
                        // listed, because the loop visits only installed services.
                        ListViewItem item = new ListViewItem(selectedServices[service].ToString(), (int)indexCollection[service]);
                        item.Tag = service;
                        // The Description value is read from the registry each time; when it is
                        // missing, the item gets no text in the second column.
                        object descript = Registry.GetHKLMValue(@"SYSTEM\CurrentControlSet\Services\" + service, "Description");
                        if (descript != null)
                        {
                            item.SubItems.Add(descript.ToString());
                        }
                        lvSelectedServices.Items.Add(item);
                    }
                    else
                    {
                        ServiceController objService = (ServiceController)services[service];
                        // Available services show the DisplayName of the ServiceController kept in
                        // services.
                        ListViewItem item = new ListViewItem(objService.DisplayName, (int)indexCollection[service]);
                        item.Tag = service;
                        object descript = Registry.GetHKLMValue(@"SYSTEM\CurrentControlSet\Services\" + service, "Description");
                        if (descript != null)
                        {
                            item.SubItems.Add(descript.ToString());
                        }
                        lvServices.Items.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Méthode permettant de basculer des services disponibles vers les services sélectionnés.
        /// </summary>
        private void BtnAdd_Click(object sender, System.EventArgs e)
        {
            // Every item selected in the list moves, not only the focused one; its clone keeps Tag
            // and ImageIndex.
            foreach (ListViewItem item in lvServices.SelectedItems)
            {
                // The key is the service name from Tag and the value is the displayed text, which
                // PopulateServices shows for this service when it builds the lists.
                selectedServices[item.Tag.ToString()] = item.Text;
                lvSelectedServices.Items.Add((ListViewItem)item.Clone());
                lvServices.Items.Remove(item);
            }
            // The whole list is handed to PM after every move, but PM.SaveDocument is called only
            // from btnAccept_Click.
            PM.SetSelectedServices(selectedServices);

            // Sort orders by item text using the current Sorting direction of lvSelectedServices.
            lvSelectedServices.Sort();
        }

        /// <summary>
        /// Méthode permettant de basculer des services sélectionnés vers les services disponibles.
        /// </summary>
        private void BtnRemove_Click(object sender, System.EventArgs e)
        {
            // Mirror of BtnAdd_Click: the name is dropped from selectedServices and the cloned
            // item goes back to lvServices.
            foreach (ListViewItem item in lvSelectedServices.SelectedItems)
            {
                if (selectedServices.ContainsKey(item.Tag.ToString()))
                {
                    selectedServices.Remove(item.Tag.ToString());
                }
                lvServices.Items.Add((ListViewItem)item.Clone());
                lvSelectedServices.Items.Remove(item);
            }
            PM.SetSelectedServices(selectedServices);

            // lvServices is re-sorted because returned items are appended at the end.
            lvServices.Sort();
        }

        #endregion Méthodes

        #region Confirmation

        private void BtnValider_Click(object sender, System.EventArgs e)
        {
            this.Dispose();
            this.Close();
        }

        #endregion

        #region Réimplémentation méthodes TouchyBase

        public override void btnAccept_Click(object sender, EventArgs e)
        {
            // SaveDocument runs before Accept, so the selection handed to PM by the move handlers
            // is saved only on this path.
            PM.SaveDocument();
            this.Accept();
        }

        public override void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel does not call PM.SaveDocument.
            this.Cancel();
        }

        #endregion Réimplémentation

        #region ListViews

        private void lvServices_DoubleClick(object sender, System.EventArgs e)
        {
            // Double-clicking reuses the button handler, so the same update and hand-off to PM
            // happen for all selected items.
            BtnAdd_Click(this, e);
        }

        private void lvSelectedServices_DoubleClick(object sender, System.EventArgs e)
        {
            BtnRemove_Click(this, e);
        }

        private void lvServices_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            // Any state other than Ascending, including None, becomes Ascending. The clicked
            // column in e is not used, and without a custom sorter the ListView compares item
            // text, so sorting is always by the first column.
            if (this.lvServices.Sorting == System.Windows.Forms.SortOrder.Ascending)
            {
                lvServices.Sorting = System.Windows.Forms.SortOrder.Descending;
            }
            else
            {
                lvServices.Sorting = System.Windows.Forms.SortOrder.Ascending;
            }
            lvServices.Sort();
        }

        private void lvSelectedServices_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            // Same toggle as lvServices_ColumnClick, applied to the selected list.
            if (this.lvSelectedServices.Sorting == System.Windows.Forms.SortOrder.Ascending)
            {
                lvSelectedServices.Sorting = System.Windows.Forms.SortOrder.Descending;
            }
            else
            {
                lvSelectedServices.Sorting = System.Windows.Forms.SortOrder.Ascending;
            }
            lvSelectedServices.Sort();
        }

        #endregion ListViews

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // The components container owns both image lists and the panel manager, so disposing
            // it releases them before the base form is disposed.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose


        #region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SysarelProcessSelect));
            this.ilServicesIcons = new System.Windows.Forms.ImageList(this.components);
            this.ilGUI = new System.Windows.Forms.ImageList(this.components);
            this.BtnAdd = new System.Windows.Forms.Button();
            this.BtnRemove = new System.Windows.Forms.Button();
            this.lvServices = new System.Windows.Forms.ListView();
            this.chServiceName = new System.Windows.Forms.ColumnHeader();
            this.chDescription = new System.Windows.Forms.ColumnHeader();
            this.uiPanelMgr = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
            this.uiPanelServices = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanelServicesContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.uiPanelSelectedServices = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanelSelectedServicesContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.lvSelectedServices = new System.Windows.Forms.ListView();
            this.chSelectedServiceName = new System.Windows.Forms.ColumnHeader();
            this.chSelectedDescription = new System.Windows.Forms.ColumnHeader();
            this.uiPanelCommands = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanelCommandsContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.uiBackground)).BeginInit();
            this.uiBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiButtonsPanel)).BeginInit();
            this.uiButtonsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelMgr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelServices)).BeginInit();
            this.uiPanelServices.SuspendLayout();
            this.uiPanelServicesContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelSelectedServices)).BeginInit();
            this.uiPanelSelectedServices.SuspendLayout();
            this.uiPanelSelectedServicesContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelCommands)).BeginInit();
            this.uiPanelCommands.SuspendLayout();
            this.uiPanelCommandsContainer.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiBackground
            // 
            this.uiBackground.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.uiBackground.Controls.Add(this.uiPanelCommands);
            this.uiBackground.Controls.Add(this.uiPanelSelectedServices);
            this.uiBackground.Controls.Add(this.uiPanelServices);
            this.uiBackground.Dock = System.Windows.Forms.DockStyle.None;
            this.uiBackground.Location = new System.Drawing.Point(0, 3);
            this.uiBackground.Size = new System.Drawing.Size(784, 467);
            this.uiBackground.Controls.SetChildIndex(this.uiButtonsPanel, 0);
            this.uiBackground.Controls.SetChildIndex(this.uiPanelServices, 0);
            this.uiBackground.Controls.SetChildIndex(this.uiPanelSelectedServices, 0);
            this.uiBackground.Controls.SetChildIndex(this.uiPanelCommands, 0);
            // 
            // uiButtonsPanel
            // 
            this.uiButtonsPanel.Location = new System.Drawing.Point(0, 436);
            this.uiButtonsPanel.Size = new System.Drawing.Size(784, 31);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(698, 0);
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new System.Drawing.Point(606, 0);
            // 
            // ilServicesIcons
            // 
            this.ilServicesIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            this.ilServicesIcons.ImageSize = new System.Drawing.Size(32, 32);
            this.ilServicesIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ilGUI
            // 
            this.ilGUI.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilGUI.ImageStream")));
            this.ilGUI.Images.SetKeyName(0, "Right");
            this.ilGUI.Images.SetKeyName(1, "Left");
            this.ilGUI.Images.SetKeyName(2, "Valid");
            this.ilGUI.Images.SetKeyName(3, "Cancel");
            // 
            // BtnAdd
            // 
            this.BtnAdd.Dock = System.Windows.Forms.DockStyle.Top;
            this.BtnAdd.ImageIndex = 0;
            this.BtnAdd.ImageList = this.ilGUI;
            this.BtnAdd.Location = new System.Drawing.Point(0, 0);
            this.BtnAdd.Name = "BtnAdd";
            this.BtnAdd.Size = new System.Drawing.Size(49, 30);
            this.BtnAdd.TabIndex = 20;
            this.BtnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
            // 
            // BtnRemove
            // 
            this.BtnRemove.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BtnRemove.ImageIndex = 1;
            this.BtnRemove.ImageList = this.ilGUI;
            this.BtnRemove.Location = new System.Drawing.Point(0, 37);
            this.BtnRemove.Name = "BtnRemove";
            this.BtnRemove.Size = new System.Drawing.Size(49, 30);
            this.BtnRemove.TabIndex = 21;
            this.BtnRemove.Click += new System.EventHandler(this.BtnRemove_Click);
            // 
            // lvServices
            // 
            this.lvServices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chServiceName,
            this.chDescription});
            this.lvServices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvServices.LargeImageList = this.ilServicesIcons;
            this.lvServices.Location = new System.Drawing.Point(0, 0);
            this.lvServices.Name = "lvServices";
            this.lvServices.Size = new System.Drawing.Size(339, 406);
            this.lvServices.SmallImageList = this.ilServicesIcons;
            this.lvServices.TabIndex = 0;
            this.lvServices.View = System.Windows.Forms.View.Details;
            this.lvServices.DoubleClick += new System.EventHandler(this.lvServices_DoubleClick);
            this.lvServices.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvServices_ColumnClick);
            // 
            // chServiceName
            // 
            this.chServiceName.Text = "<Nom Service>";
            this.chServiceName.Width = 120;
            // 
            // chDescription
            // 
            this.chDescription.Text = "<Description>";
            this.chDescription.Width = 215;
            // 
            // uiPanelMgr
            // 
            this.uiPanelMgr.ContainerControl = this.uiBackground;
            this.uiPanelServices.Id = new System.Guid("0b646c08-ee62-4b49-8491-d2dc4d28c61d");
            this.uiPanelMgr.Panels.Add(this.uiPanelServices);
            this.uiPanelSelectedServices.Id = new System.Guid("63d48fdd-0eb3-48a8-9851-d9cb3cbf7168");
            this.uiPanelMgr.Panels.Add(this.uiPanelSelectedServices);
            this.uiPanelCommands.Id = new System.Guid("29569c66-4165-4967-ab5e-a2fed473fa62");
            this.uiPanelMgr.Panels.Add(this.uiPanelCommands);
            // 
            // Design Time Panel Info:
            // 
            this.uiPanelMgr.BeginPanelInfo();
            this.uiPanelMgr.AddDockPanelInfo(new System.Guid("0b646c08-ee62-4b49-8491-d2dc4d28c61d"), Janus.Windows.UI.Dock.PanelDockStyle.Left, new System.Drawing.Size(345, 430), true);
            this.uiPanelMgr.AddDockPanelInfo(new System.Guid("63d48fdd-0eb3-48a8-9851-d9cb3cbf7168"), Janus.Windows.UI.Dock.PanelDockStyle.Right, new System.Drawing.Size(345, 430), true);
            this.uiPanelMgr.AddDockPanelInfo(new System.Guid("29569c66-4165-4967-ab5e-a2fed473fa62"), Janus.Windows.UI.Dock.PanelDockStyle.Fill, new System.Drawing.Size(88, 430), true);
            this.uiPanelMgr.AddFloatingPanelInfo(new System.Guid("0b646c08-ee62-4b49-8491-d2dc4d28c61d"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelMgr.AddFloatingPanelInfo(new System.Guid("63d48fdd-0eb3-48a8-9851-d9cb3cbf7168"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelMgr.AddFloatingPanelInfo(new System.Guid("29569c66-4165-4967-ab5e-a2fed473fa62"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelMgr.EndPanelInfo();
            // 
            // uiPanelServices
            // 
            this.uiPanelServices.AllowPanelDrag = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanelServices.AllowPanelDrop = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanelServices.AllowResize = Janus.Windows.UI.InheritableBoolean.True;
            this.uiPanelServices.AutoHideButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanelServices.CaptionDoubleClickAction = Janus.Windows.UI.Dock.CaptionDoubleClickAction.AutoHideRestore;
            this.uiPanelServices.CaptionVisible = Janus.Windows.UI.InheritableBoolean.True;
            this.uiPanelServices.CloseButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanelServices.ForeColor = System.Drawing.SystemColors.ControlText;
            this.uiPanelServices.InnerContainer = this.uiPanelServicesContainer;
            this.uiPanelServices.Location = new System.Drawing.Point(3, 3);
            this.uiPanelServices.MaximumSize = new System.Drawing.Size(365, 430);
            this.uiPanelServices.MinimumSize = new System.Drawing.Size(180, 430);
            this.uiPanelServices.Name = "uiPanelServices";
            this.uiPanelServices.Size = new System.Drawing.Size(345, 430);
            this.uiPanelServices.TabIndex = 4;
            this.uiPanelServices.Text = "<Services disponibles>";
            this.uiPanelServices.TextAlignment = Janus.Windows.UI.Dock.PanelTextAlignment.Center;
            // 
            // uiPanelServicesContainer
            // 
            this.uiPanelServicesContainer.Controls.Add(this.lvServices);
            this.uiPanelServicesContainer.Location = new System.Drawing.Point(1, 23);
            this.uiPanelServicesContainer.Name = "uiPanelServicesContainer";
            this.uiPanelServicesContainer.Size = new System.Drawing.Size(339, 406);
            this.uiPanelServicesContainer.TabIndex = 0;
            // 
            // uiPanelSelectedServices
            // 
            this.uiPanelSelectedServices.AllowPanelDrag = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanelSelectedServices.AllowPanelDrop = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanelSelectedServices.AllowResize = Janus.Windows.UI.InheritableBoolean.True;
            this.uiPanelSelectedServices.AutoHideButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanelSelectedServices.CaptionDoubleClickAction = Janus.Windows.UI.Dock.CaptionDoubleClickAction.AutoHideRestore;
            this.uiPanelSelectedServices.CloseButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanelSelectedServices.InnerContainer = this.uiPanelSelectedServicesContainer;
            this.uiPanelSelectedServices.Location = new System.Drawing.Point(436, 3);
            this.uiPanelSelectedServices.MaximumSize = new System.Drawing.Size(365, 430);
            this.uiPanelSelectedServices.MinimumSize = new System.Drawing.Size(180, 430);
            this.uiPanelSelectedServices.Name = "uiPanelSelectedServices";
            this.uiPanelSelectedServices.Size = new System.Drawing.Size(345, 430);
            this.uiPanelSelectedServices.TabIndex = 4;
            this.uiPanelSelectedServices.Text = "<Services sélectionnés>";
            this.uiPanelSelectedServices.TextAlignment = Janus.Windows.UI.Dock.PanelTextAlignment.Center;
            // 
            // uiPanelSelectedServicesContainer
            // 
            this.uiPanelSelectedServicesContainer.Controls.Add(this.lvSelectedServices);
            this.uiPanelSelectedServicesContainer.Location = new System.Drawing.Point(5, 23);
            this.uiPanelSelectedServicesContainer.Name = "uiPanelSelectedServicesContainer";
            this.uiPanelSelectedServicesContainer.Size = new System.Drawing.Size(339, 406);
            this.uiPanelSelectedServicesContainer.TabIndex = 0;
            // 
            // lvSelectedServices
            // 
            this.lvSelectedServices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chSelectedServiceName,
            this.chSelectedDescription});
            this.lvSelectedServices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvSelectedServices.Location = new System.Drawing.Point(0, 0);
            this.lvSelectedServices.Name = "lvSelectedServices";
            this.lvSelectedServices.Size = new System.Drawing.Size(339, 406);
            this.lvSelectedServices.SmallImageList = this.ilServicesIcons;
            this.lvSelectedServices.TabIndex = 0;
            this.lvSelectedServices.View = System.Windows.Forms.View.Details;
            this.lvSelectedServices.DoubleClick += new System.EventHandler(this.lvSelectedServices_DoubleClick);
            this.lvSelectedServices.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvSelectedServices_ColumnClick);
            // 
            // chSelectedServiceName
            // 
            this.chSelectedServiceName.Text = "<Nom Service>";
            this.chSelectedServiceName.Width = 120;
            // 
            // chSelectedDescription
            // 
            this.chSelectedDescription.Text = "<Description>";
            this.chSelectedDescription.Width = 215;
            // 
            // uiPanelCommands
            // 
            this.uiPanelCommands.AllowPanelDrag = Janus.Windows.UI.InheritableBoolean.True;
            this.uiPanelCommands.AllowPanelDrop = Janus.Windows.UI.InheritableBoolean.True;
            this.uiPanelCommands.AutoHideButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanelCommands.CaptionDoubleClickAction = Janus.Windows.UI.Dock.CaptionDoubleClickAction.AutoHideRestore;
            this.uiPanelCommands.CaptionVisible = Janus.Windows.UI.InheritableBoolean.True;
            this.uiPanelCommands.CloseButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanelCommands.InnerContainer = this.uiPanelCommandsContainer;
            this.uiPanelCommands.Location = new System.Drawing.Point(348, 3);
            this.uiPanelCommands.MinimumSize = new System.Drawing.Size(87, 430);
            this.uiPanelCommands.Name = "uiPanelCommands";
            this.uiPanelCommands.Size = new System.Drawing.Size(88, 430);
            this.uiPanelCommands.TabIndex = 4;
            this.uiPanelCommands.Text = "<Commandes>";
            this.uiPanelCommands.TextAlignment = Janus.Windows.UI.Dock.PanelTextAlignment.Center;
            // 
            // uiPanelCommandsContainer
            // 
            this.uiPanelCommandsContainer.Controls.Add(this.panel1);
            this.uiPanelCommandsContainer.Location = new System.Drawing.Point(1, 23);
            this.uiPanelCommandsContainer.Name = "uiPanelCommandsContainer";
            this.uiPanelCommandsContainer.Size = new System.Drawing.Size(86, 406);
            this.uiPanelCommandsContainer.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel1.Controls.Add(this.BtnRemove);
            this.panel1.Controls.Add(this.BtnAdd);
            this.panel1.Location = new System.Drawing.Point(19, 148);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(49, 67);
            this.panel1.TabIndex = 22;
            // 
            // SysarelProcessSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(783, 469);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SysarelProcessSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SysarelProcessSelect";
            ((System.ComponentModel.ISupportInitialize)(this.uiBackground)).EndInit();
            this.uiBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiButtonsPanel)).EndInit();
            this.uiButtonsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelMgr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelServices)).EndInit();
            this.uiPanelServices.ResumeLayout(false);
            this.uiPanelServicesContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelSelectedServices)).EndInit();
            this.uiPanelSelectedServices.ResumeLayout(false);
            this.uiPanelSelectedServicesContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelCommands)).EndInit();
            this.uiPanelCommands.ResumeLayout(false);
            this.uiPanelCommandsContainer.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion Designer generated code

	}
}
