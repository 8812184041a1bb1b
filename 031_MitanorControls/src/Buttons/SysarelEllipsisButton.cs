using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.EditControls;
using Mitanor.MelnoRen.Ressources;
using Mitanor.MelnoRen.Exceptions;
using Mitanor.Controls.CommonForms ;


namespace Mitanor.Controls.Buttons
{
	/// <summary>
	/// The event args carry either one selected name or the whole multiselect array, depending on
	/// the dialog mode.
	/// </summary>
	public delegate void SelectedNamesChanged(object sender, SysarelEllipsisButtonEventArgs e);
	/// <summary>
	/// Summary description for SysarelEllipsisButton.
	/// </summary>
	/// 
	[Designer(typeof(SysarelEllipsisButtonDesigner))]
    public class SysarelEllipsisButton : Janus.Windows.EditControls.UIButton
	{
		
		//Declarations
		private CommonDialogSelection commonDialogType;
		private string filterDialogRessourceKey;
		private string initialDirectory;
		private string commonDialogTitleRessourceKey;
		private bool commonDialogMultiselect;
		private string selectedComputerIP;
		private string selectedComputerName;
		private string selectedName;
        private string[] selectedNames;
        private bool showOnlyFileName;
        /// <summary>
        /// Turns the title and filter resource keys into display text each time a dialog opens.
        /// </summary>
        private PaseoRessourcesManager RessMgr;

        /// <summary>
        /// Raised for OpenFile, SaveFile and SelectDirectory only after the user confirms. It is
        /// never raised on cancel or for NetworkBrowser, whose result is read from
        /// SelectedComputerIP and SelectedComputerName.
        /// </summary>
        public event SelectedNamesChanged SelectedNamesChanged;

        /// <summary>
        /// Indique au bouton quelle boîte de dialogue doit être utilisée
        /// </summary>
		[Category("SysarelEllipsisButton Parameters"), 
		Description("Specifies the common dialog to use.")]
		public CommonDialogSelection CommonDialogType
		{
			get
			{
				return commonDialogType;
			}
			set
			{
				commonDialogType = value;
			}
		}


        /// <summary>
        /// Indique au bouton quelle ressource est utilisée 
        /// pour les filtres d'extension dans les 
        /// boîtes de dialogues type Ouvrir ou Enregistrer
        /// </summary>
		[Category("SysarelEllipsisButton Parameters"), 
		Description("Specifies the common dialog filter ressource key for localization.")]
		public string FilterDialogRessourceKey
		{
			get
			{
				return filterDialogRessourceKey;
			}
			set
			{
				filterDialogRessourceKey = value;
			}
		}

        /// <summary>
        /// Définit pour les boîtes de dialogue 
        /// de type Ouvrir ou Enregistrer
        /// le répertoire de départ de la boîte
        /// de dialogue
        /// </summary>
		[Category("SysarelEllipsisButton Parameters"), 
		Description("Specifies the common dialog initial directory.")]
		public string InitialDirectory
		{
			get
			{
				return initialDirectory;
			}
			set
			{
				initialDirectory = value;
			}
		}


        /// <summary>
        /// Définit pour les boîtes de dialogue 
        /// de type Ouvrir ou Enregistrer
        /// le titre visible sur la barre de titre
        /// </summary>
		[Category("SysarelEllipsisButton Parameters"),
		Description("Specifies the common dialog name displayed on the title bar.")]
		public string CommonDialogTitleRessourceKey
		{
			get
			{
				return commonDialogTitleRessourceKey;
			}
			set
			{
				commonDialogTitleRessourceKey = value;
			}
		}
		
        /// <summary>
        /// Autorise pour les boîtes de dialogues de type 'Ouvrir'
        /// l'ouverture de plusieurs fichiers en même temps
        /// </summary>
		[Category("SysarelEllipsisButton Parameters"), 
		Description("Specifies the common dialog possibility to choose more than one file.")]
		public bool CommonDialogMultiselect
		{
			get
			{
				return commonDialogMultiselect;
			}
			set
			{
				commonDialogMultiselect = value;
			}
		}

        /// <summary>
        /// Indique pour le dialogue de type 'Reseau Local'
        /// l'adresse IP de l'ordinateur sélectionné
        /// </summary>
		[Category("SysarelEllipsisButton Parameters"), 
		Description("Obtains the IP address of computer selected in common dialogs.")]
		public string SelectedComputerIP
		{
			// Set only when the network browser returns OK. It is null until then and keeps its
			// previous value on cancel.
			get
			{
				return selectedComputerIP;
			}
		}

        /// <summary>
        /// Indique pour le dialogue de tyûpe 'Réseau Local'
        /// le nom de l'ordinateur sélectionné
        /// </summary>
		[Category("SysarelEllipsisButton Parameters"), 
		Description("Obtains the name of computer selected in common dialogs.")]
		public string SelectedComputerName
		{
			get
			{
				return selectedComputerName;
			}
		}

        /// <summary>
        /// Retourne le non sélectionné dans un dialogue
        /// </summary>
		[Category("SysarelEllipsisButton Parameters"),
		Description("Obtains the name of item selected in common dialogs.")]
		public string SelectedName
		{
			get
			{
				return selectedName;
			}
		}

        /// <summary>
        /// Retourne la liste des éléments sélectionnées 
        /// dans une boîte de dialogue possèdant le paramètre
        /// 'CommonDialogMultiselect'
        /// </summary>
		[Category("SysarelEllipsisButton Parameters"),
		Description("Obtains the name(s) of item(s) selected in common dialogs.")]
		public string[] SelectedNames
		{
			// Filled only by OpenFile with CommonDialogMultiselect. The other modes write
			// SelectedName and leave this array as it was.
			get
			{
				return selectedNames;
			}
		}

        /// <summary>
        /// Indique si les boîtes de dialogues doivent afficher
        /// les noms de fichiers en entier à partir du répertoire
        /// (par défaut) ou si elles doivent n'afficher que le nom de
        /// fichier seulement.
        /// </summary>
		[Category("SysarelEllipsisButton Parameters"), 
		Description("Specifies the common dialog file name display mode (Full path or file name only).")]
		public bool ShowOnlyFileName
		{
			// Only the single-selection OpenFile path uses this. Multiselect, save and folder
			// results always keep full paths.
			get
			{
				return showOnlyFileName;
			}
			set
			{
				showOnlyFileName = value;
			}
		}
		
        /// <summary>
        /// Constructeur 
        /// </summary>
        public SysarelEllipsisButton()
		{
			InitializeComponent();
			// ButtonStyle is fixed here, and the designer hides it so the form designer cannot
			// change it.
			base.ButtonStyle = Janus.Windows.EditControls.ButtonStyle.ImageAndText;
			base.Size = new Size(20, 20);
			commonDialogType = CommonDialogSelection.OpenFile;
			// Only the filter key gets a default. The title key stays null unless it is set.
			filterDialogRessourceKey = string.Empty;
			base.HighlightActiveButton = false;
			// Wired to the control's own Click, so every click opens the dialog chosen by
			// CommonDialogType.
			this.Click += new EventHandler(OnClick);
			RessMgr = new PaseoRessourcesManager();
		}

        /// <summary>
        /// Evenement qui reçoit le clic et qui ouvre 
        /// la boîte de dialogue demandée
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		protected void OnClick(object sender, EventArgs e)
		{
			// Also reused below to hold the looked-up filter text.
			string dialogTitle = "";
			switch(commonDialogType)
			{
				case CommonDialogSelection.OpenFile :
					OpenFileDialog vOpenFileDialog = new OpenFileDialog();
					dialogTitle = RessMgr.GetRessource(this.commonDialogTitleRessourceKey);
					// CheckFileExists is off so a name not yet on disk can be returned. The folder
					// must still exist.
					vOpenFileDialog.CheckFileExists = false;
					vOpenFileDialog.CheckPathExists = true;
					vOpenFileDialog.Title = dialogTitle;
					vOpenFileDialog.InitialDirectory = this.initialDirectory;
					vOpenFileDialog.Multiselect = this.commonDialogMultiselect;
					// The filter resource must resolve to "Description|*.ext" pairs, otherwise
					// assigning Filter throws ArgumentException.
					dialogTitle = RessMgr.GetRessource(filterDialogRessourceKey);
					vOpenFileDialog.Filter = dialogTitle;
					if ( vOpenFileDialog.ShowDialog() == DialogResult.OK )
					{
						// With multiselect, full paths go to SelectedNames and SelectedName is
						// left unchanged.
						if (commonDialogMultiselect)
						{
							this.selectedNames = vOpenFileDialog.FileNames;
                            if (SelectedNamesChanged != null)
                            {
                                // raise event
                                SelectedNamesChanged(this, new SysarelEllipsisButtonEventArgs(selectedNames));
                            }
                            
						}
						else
						{
							if (showOnlyFileName) 
							{
								selectedName = System.IO.Path.GetFileName(vOpenFileDialog.FileName);
							}
							else
							{
								selectedName = vOpenFileDialog.FileName;
							}
                            if (SelectedNamesChanged != null)
                            {
                                // raise event
                                SelectedNamesChanged(this, new SysarelEllipsisButtonEventArgs(selectedName));
                            }
						}
					}
					break;
				case CommonDialogSelection.SaveFile :
					// The save dialog ignores CommonDialogMultiselect and ShowOnlyFileName, so the
					// full path is always stored.
					SaveFileDialog vSaveFileDialog = new SaveFileDialog();
					dialogTitle = RessMgr.GetRessource(commonDialogTitleRessourceKey);
					vSaveFileDialog.Title = dialogTitle;
					vSaveFileDialog.InitialDirectory = this.initialDirectory;
					dialogTitle = RessMgr.GetRessource(filterDialogRessourceKey);
					vSaveFileDialog.Filter = dialogTitle;
					if (vSaveFileDialog.ShowDialog() == DialogResult.OK)
					{
						selectedName = vSaveFileDialog.FileName;
                        if (SelectedNamesChanged != null)
                        {
                            // raise event
                            SelectedNamesChanged(this, new SysarelEllipsisButtonEventArgs(selectedName));
                        }
					}
					break;
				case CommonDialogSelection.SelectDirectory :
					FolderBrowserDialog vFolderDialog = new FolderBrowserDialog();
					dialogTitle = RessMgr.GetRessource(commonDialogTitleRessourceKey);
					vFolderDialog.Description = dialogTitle;
					vFolderDialog.ShowNewFolderButton = true;
					// For the folder dialog, SelectedPath rather than InitialDirectory chooses the
					// folder shown first.
					vFolderDialog.SelectedPath = initialDirectory;
					if (vFolderDialog.ShowDialog() == DialogResult.OK)
					{
						selectedName = vFolderDialog.SelectedPath;
                        if (SelectedNamesChanged != null)
                        {
                            // raise event
                            SelectedNamesChanged(this, new SysarelEllipsisButtonEventArgs(selectedName));
                        }
					}
					break;
				// Only PaseoException from the browser form is caught and shown. Any other
				// exception leaves this Click handler.
				case CommonDialogSelection.NetworkBrowser :
					try
					{
						frmNetworkBrowser vFrmNetBrowser = new frmNetworkBrowser();
						DialogResult vDialogResult = vFrmNetBrowser.ShowDialog();
						// Cancel keeps the previously selected computer.
						if (vDialogResult == DialogResult.OK)
						{
							selectedComputerIP = vFrmNetBrowser.SelectedComputerIP;
							selectedComputerName = vFrmNetBrowser.SelectedComputerName;
						}
					}
					catch(PaseoException exc)
					{
						ExceptionBox.Show(exc);
					}
					break;
                // None and any unlisted value do nothing.
                case CommonDialogSelection.None:
                default:
                    return;
			}
		}
		
        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
		}
        #endregion
        
        /// <summary>
		/// Draw the control.
		/// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			base.OnPaint (pe); // leave this here
		}
    }
}
