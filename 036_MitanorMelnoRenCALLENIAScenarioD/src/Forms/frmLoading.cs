/*
 * Splash and sign-in form: it reads the saved user profiles, lets the user pick a login and
 * password or take the independent profile, and then loads wrapper assemblies from a bin folder
 * under a home path read from the registry. The constructor runs LoadProfiles and then
 * PopulateLoginCombo. Either sign-in route ends in ToggleToLawfulConnection, which stores the
 * profile, switches the form to a wait view and runs LoadWrappers. LoadWrappers updates the
 * progress bar and info line through the DllLoaded handler and closes the form. Callers then read
 * ConnectedProfile, LoadedUsers and WrappersManager.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PaseoWrappers = Mitanor.MelnoRen.PaseoWrappers;

#region Mitanor Namespaces
using Mitanor.Controls.CommonForms;
using Mitanor.MelnoRen.SettingsObjects;
using Mitanor.MelnoRen.ToolBox;
using Mitanor.MelnoRen.Events;
using Mitanor.MelnoRen.PaseoWrappers;
using Mitanor.MelnoRen.RegistryOps;
#endregion

namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms
{
	public class frmLoading : frmAuthenticate
	{
		#region Declarations
		/// <summary>
		/// File masks counted in the bin folder to size the progress bar before loading starts.
		/// </summary>
		public const string DOTNET_MASK = "Mitanor.Wrappers.Design.*.dll";
		public const string INTEROP_MASK = "interop.*.dll";

		private PaseoWrappers.DesignAssemblyManager wrappersManager;
		private Profile connectedProfile;
		private ProfileManager loadedUsers;
		/// <summary>
		/// Holds the info text without the leading space that is added when the text is shown;
		/// OnPaint re-applies it on every repaint.
		/// </summary>
		private string currentInfo;
		private Janus.Windows.EditControls.UIProgressBar progressBarLoading;
		private System.Windows.Forms.TextBox lblInfos;
		private Janus.Windows.EditControls.UIButton btnIndependentConnection;
		private System.Windows.Forms.LinkLabel lnkMitanorWebSite;


		#endregion

		#region Properties

		public PaseoWrappers.DesignAssemblyManager WrappersManager
		{
			get
			{
				return wrappersManager;
			}
		}

		public Profile ConnectedProfile
		{
			get
			{
				return connectedProfile;
			}
		}

		public ProfileManager LoadedUsers
		{
			get
			{
				return loadedUsers;
			}
		}

		#endregion
		
		#region Informations,  Product and Version Accessors

		public string SplashInformationText
		{
			set
			{
				currentInfo = value;
				lblInfos.Text = " " + value;
			}
			get
			{
				return currentInfo;
			}
		}


		public string SplashProductName
		{
			set
			{
				this.lblProduct.Text = value;
			}
		}

		public int SplashProgressBarValue
		{
			set
			{
				this.progressBarLoading.Value = value;
			}
		}
		public int SplashProgressBarMaximum
		{
			get
			{

				return progressBarLoading.Maximum;
			}
			set
			{
				progressBarLoading.Maximum = value;
			}
		}
		/// <summary>
		/// The setter ignores the value it is given.
		/// </summary>
		public string SplashTradeMark
		{
			set
			{

			}
		}
		#endregion

		#region Constructors

		public frmLoading():base()
		{
			InitializeComponent();

			this.progressBarLoading.Value = 0;

			// Show the web site link.
			this.lnkMitanorWebSite.Visible = true;

			// Set text on the information label.
			this.lblInfos.Text = this.currentInfo;

			// Hide the Progress Bar
			this.progressBarLoading.Visible = false;
			this.btnIndependentConnection.BringToFront();
			// Focus starts on the login combo; PopulateLoginCombo moves it to the password box
			// when it can preselect a user.
			this.ActiveControl = cbLogin;
			// LoadProfiles must run first, because it fills loadedUsers, which PopulateLoginCombo
			// reads, and it may hide the login box.
			this.LoadProfiles();
			this.PopulateLoginCombo();			
		}

		#endregion

		#region Initializations
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLoading));
			this.lblInfos = new System.Windows.Forms.TextBox();
			this.progressBarLoading = new Janus.Windows.EditControls.UIProgressBar();
			this.lnkMitanorWebSite = new System.Windows.Forms.LinkLabel();
			this.btnIndependentConnection = new Janus.Windows.EditControls.UIButton();
			((System.ComponentModel.ISupportInitialize)(this.gbxLogin)).BeginInit();
			this.gbxLogin.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picMitanor)).BeginInit();
			this.SuspendLayout();
			// 
			// cbLogin
			// 
			this.cbLogin.TabIndex = 0;
			// 
			// lblPassword
			// 
			this.lblPassword.Size = new System.Drawing.Size(82, 13);
			this.lblPassword.Text = "Mot de Passe";
			// 
			// lblLogin
			// 
			this.lblLogin.Size = new System.Drawing.Size(64, 13);
			this.lblLogin.Text = "Utilisateur";
			// 
			// btnCancel
			// 
			this.btnCancel.StateStyles.FormatStyle.BackColor = System.Drawing.Color.White;
			this.btnCancel.StateStyles.HotFormatStyle.FontBold = Janus.Windows.UI.TriState.True;
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "&Annuler";
			// 
			// btnOk
			// 
			this.btnOk.StateStyles.FormatStyle.BackColor = System.Drawing.Color.White;
			this.btnOk.StateStyles.HotFormatStyle.FontBold = Janus.Windows.UI.TriState.True;
			this.btnOk.TabIndex = 3;
			this.btnOk.Text = "Ok";
			// 
			// ilUsers
			// 
			this.ilUsers.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilUsers.ImageStream")));
			this.ilUsers.Images.SetKeyName(0, "");
			// 
			// ilInfoBallon
			// 
			this.ilInfoBallon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilInfoBallon.ImageStream")));
			this.ilInfoBallon.Images.SetKeyName(0, "");
			this.ilInfoBallon.Images.SetKeyName(1, "");
			this.ilInfoBallon.Images.SetKeyName(2, "");
			// 
			// picMitanor
			// 
			this.picMitanor.Size = new System.Drawing.Size(474, 272);
			// 
			// lblProduct
			// 
			this.lblProduct.Size = new System.Drawing.Size(389, 31);
			this.lblProduct.Text = "Microsoft® Visual Studio® 2005";
			// 
			// lblVersion
			// 
			this.lblVersion.Size = new System.Drawing.Size(130, 13);
			this.lblVersion.Text = "ALPHA v8.0.50727.42";
			// 
			// lblEdition
			// 
			this.lblEdition.Size = new System.Drawing.Size(115, 13);
			this.lblEdition.Text = "Community Edition";
			// 
			// lblInfos
			// 
			this.lblInfos.BackColor = System.Drawing.Color.White;
			this.lblInfos.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lblInfos.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.lblInfos.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblInfos.Enabled = false;
			this.lblInfos.Location = new System.Drawing.Point(0, 258);
			this.lblInfos.Name = "lblInfos";
			this.lblInfos.Size = new System.Drawing.Size(474, 14);
			this.lblInfos.TabIndex = 5;
			this.lblInfos.Text = "<Informations...>";
			// 
			// progressBarLoading
			// 
			this.progressBarLoading.BackgroundFormatStyle.BackColor = System.Drawing.Color.White;
			this.progressBarLoading.BorderStyle = Janus.Windows.UI.BorderStyle.Solid;
			this.progressBarLoading.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.progressBarLoading.Location = new System.Drawing.Point(0, 272);
			this.progressBarLoading.Name = "progressBarLoading";
			this.progressBarLoading.ProgressFormatStyle.BackColor = System.Drawing.Color.FromArgb(0, 70, 52);
			this.progressBarLoading.ProgressFormatStyle.BackColorGradient = System.Drawing.Color.Honeydew;
			this.progressBarLoading.ProgressFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.progressBarLoading.ProgressFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.progressBarLoading.Size = new System.Drawing.Size(474, 22);
			this.progressBarLoading.TabIndex = 6;
			this.progressBarLoading.UseThemes = false;
			this.progressBarLoading.Value = 100;
			// 
			// lnkMitanorWebSite
			// 
			this.lnkMitanorWebSite.ActiveLinkColor = System.Drawing.Color.Green;
			this.lnkMitanorWebSite.AutoSize = true;
			this.lnkMitanorWebSite.BackColor = System.Drawing.Color.White;
			this.lnkMitanorWebSite.LinkColor = System.Drawing.Color.Blue;
			this.lnkMitanorWebSite.Location = new System.Drawing.Point(253, 3);
			this.lnkMitanorWebSite.Name = "lnkMitanorWebSite";
			this.lnkMitanorWebSite.Size = new System.Drawing.Size(121, 13);
			this.lnkMitanorWebSite.TabIndex = 8;
			this.lnkMitanorWebSite.TabStop = true;
			this.lnkMitanorWebSite.Text = "www.vendor.example";
			this.lnkMitanorWebSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkMitanorWebSite_LinkClicked);
			// 
			// btnIndependentConnection
			// 
			this.btnIndependentConnection.HighlightActiveButton = false;
			this.btnIndependentConnection.Location = new System.Drawing.Point(295, 239);
			this.btnIndependentConnection.Name = "btnIndependentConnection";
			this.btnIndependentConnection.ShowFocusRectangle = false;
			this.btnIndependentConnection.Size = new System.Drawing.Size(177, 18);
			this.btnIndependentConnection.TabIndex = 2;
			this.btnIndependentConnection.Text = "<Independent Connection>";
			this.btnIndependentConnection.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.btnIndependentConnection.Click += new System.EventHandler(this.btnIndependentConnection_Click);
			// 
			// frmLoading
			// 
			this.ClientSize = new System.Drawing.Size(474, 294);
			this.Controls.Add(this.lblInfos);
			this.Controls.Add(this.btnIndependentConnection);
			this.Controls.Add(this.lnkMitanorWebSite);
			this.Controls.Add(this.progressBarLoading);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmLoading";
			this.Controls.SetChildIndex(this.progressBarLoading, 0);
			this.Controls.SetChildIndex(this.picMitanor, 0);
			this.Controls.SetChildIndex(this.lblProduct, 0);
			this.Controls.SetChildIndex(this.lblVersion, 0);
			this.Controls.SetChildIndex(this.lblEdition, 0);
			this.Controls.SetChildIndex(this.gbxLogin, 0);
			this.Controls.SetChildIndex(this.lnkMitanorWebSite, 0);
			this.Controls.SetChildIndex(this.btnIndependentConnection, 0);
			this.Controls.SetChildIndex(this.lblInfos, 0);
			this.Controls.SetChildIndex(this.btnOk, 0);
			this.Controls.SetChildIndex(this.btnCancel, 0);
			((System.ComponentModel.ISupportInitialize)(this.gbxLogin)).EndInit();
			this.gbxLogin.ResumeLayout(false);
			this.gbxLogin.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picMitanor)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		protected override void InitializeText()
		{
			base.InitializeText();
			this.lnkMitanorWebSite.Text = "www.vendor.example";
			// The whole text becomes one link whose LinkData is that text, which the click handler
			// passes to Process.Start.
			this.lnkMitanorWebSite.Links.Add(new LinkLabel.Link(0, lnkMitanorWebSite.Text.Length, lnkMitanorWebSite.Text));
			btnIndependentConnection.Text = resMgr.GetRessource("SecurityManager.IndependentConnection");
			this.lblProduct.Text = resMgr.GetRessource("ScenarioDesigner.Application.DisplayName");
			this.btnOk.Text = resMgr.GetRessource("Controls.ExceptionBox.Accept");
			this.btnCancel.Text = resMgr.GetRessource("ScenarioDesigner.Buttons.Cancel");
			this.lblLogin.Text = resMgr.GetRessource("ScenarioDesigner.Info.Login");
			this.lblPassword.Text = resMgr.GetRessource("ScenarioDesigner.Info.Password");
		}
		#endregion

		#region Methods

		#region Private Methods - Logon UI
		/// <summary>
		/// Does nothing when no profile manager was loaded. Otherwise it fills the combo from all
		/// users and preselects the last logged-in profile if its ID still resolves.
		/// </summary>
		private void PopulateLoginCombo()
		{
			if (loadedUsers != null)
			{
				users = loadedUsers.GetAllUsers();
				this.LoadAllUsers();
				Profile profile = loadedUsers.GetProfileByID(loadedUsers.LastLoggedProfileID);
				if (profile != null)
				{
					this.cbLogin.SelectedValue = profile.Login;
					this.ActiveControl = txtPassword;
				}
			}
		}

		/// <summary>
		/// A missing file gives a new ProfileManager(true) and leaves only the independent button,
		/// which becomes the accept button. A file that deserializes to null, or that throws, shows
		/// an error and leaves loadedUsers null, which blocks both sign-in routes.
		/// </summary>
		private void LoadProfiles()
		{
			string profileManagerFile = ProfileManager.GetProfileManagerFilePath();			
			if (File.Exists(profileManagerFile))
			{
				try
				{
					loadedUsers = SerializationTools.DeserializeProfileManager(profileManagerFile);
					if (loadedUsers == null)
					{
						MessageBox.Show(resMgr.GetRessource("ScenarioDesigner.CannotStart") + " " + string.Format(resMgr.GetRessource("SecurityManager.Messages.SecurityFileCorrupted"), profileManagerFile), Application.ProductName,
							MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, Application.ProductName,
							MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			else
			{
				loadedUsers = new ProfileManager(true);
				this.gbxLogin.Visible = false;
				this.btnOk.Visible = false;
				this.AcceptButton = btnIndependentConnection;
			}
		}
		#endregion

		#region Private Methods - Load Mitanor components
		private void LoadWrappers()
		{
			this.Cursor = Cursors.WaitCursor;

			// Get some paths from the registry.
			RegistryManager HKCU = new RegistryManager();
			HKCU.SetLanguage();
			string HomeFolder = HKCU.GetStringValue(string.Empty, "PaseoHome", PaseoKeys.Configuration);

			// Declare our full bin path.			
			string PaseoBin = Path.Combine(HomeFolder, "bin");
			// Creates the folder if it is absent, so GetFiles below can count an empty folder
			// instead of failing.
			Directory.CreateDirectory(PaseoBin);

			// assuming complete installation, get the quantity of assemblies we need 
			// to load in order to set the Progress Bar Maximum.
			DirectoryInfo diBin = new DirectoryInfo(PaseoBin);
			int nbWrappersFiles = diBin.GetFiles(INTEROP_MASK).Length;
			nbWrappersFiles += diBin.GetFiles(DOTNET_MASK).Length;
			// For example, 3 interop files plus 2 design files give a maximum of 5.
			progressBarLoading.Maximum = nbWrappersFiles;

			// Wrappers Loading
			wrappersManager = new DesignAssemblyManager();
			// Subscribes before Load so that each DLL reported during loading updates the info
			// line and the bar.
			wrappersManager.OnDllLoaded += new AssemblyManager.DllLoaded(wrappersMgr_OnDllLoaded);
			try
			{
				wrappersManager.AssemblyPath = PaseoBin;
				wrappersManager.Load();
			}
			catch (Exception exc)
			{
				Console.WriteLine(exc.Message);				
				MessageBox.Show(resMgr.GetRessource("ScenarioDesigner.Error.LoadWrappers"), Application.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// Anyway, those loaded components are optional in the Splash.
				this.Cursor = Cursors.Default;

				// Progress Bar value = Progress Bar max value
				// to account for unfound components.
				progressBarLoading.Value = progressBarLoading.Maximum;

				// Loading is over, dispose of UI elements.
				Application.DoEvents();
				this.Refresh();
				// Runs in finally, so the form closes whether loading succeeded or failed.
				this.Close();
			}
		}
		#endregion

		private void ToggleToLawfulConnection(Profile lawfulProfile)
		{

			connectedProfile = lawfulProfile;
			this.lblPassword.ForeColor = Color.DarkGreen;
			this.lblPassword.Text = resMgr.GetRessource("ScenarioDesigner.LoadingPleaseWait");
			// Places the wait message halfway down the login group, where the hidden controls used
			// to be.
			this.lblPassword.Top = this.gbxLogin.Height / 2;
			this.lblLogin.Visible = false;
			this.cbLogin.Visible = false;
			this.txtPassword.Visible = false;
			this.gbxLogin.Visible = true;
			this.btnOk.Visible = false;
			this.btnCancel.Visible = false;
			this.AcceptButton = null;
			this.CancelButton = null;
			// The bar was hidden since construction and is shown only now that loading is about to
			// begin.
			this.progressBarLoading.Visible = true;
			this.progressBarLoading.Focus();
			this.progressBarLoading.BringToFront();
			this.lblInfos.BringToFront();
			this.btnIndependentConnection.Visible = false;
			this.Refresh();			
			this.LoadWrappers();			
			// Set after LoadWrappers returns, so the result is OK even when wrapper loading
			// reported an error.
			this.DialogResult = DialogResult.OK;
		}

		#region Events Implementation

		/// <summary>
		/// Signs in with the manager's independent profile, without asking for a login or password.
		/// </summary>
		private void btnIndependentConnection_Click(object sender, EventArgs e)
		{
			// Without a readable profile file, sign-in cannot proceed.
			if (loadedUsers == null)
				return;
			ToggleToLawfulConnection(loadedUsers.IndependentProfile);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			// Re-applies the stored text on each paint, with the same leading space as the
			// SplashInformationText setter.
			this.lblInfos.Text = " " + currentInfo;
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		/// <summary>
		/// Checks run in order: an empty login, a missing manager, an unknown login (which clears
		/// both fields) and then a wrong password (which clears only the password).
		/// </summary>
		protected override void btnOk_Click(object sender, EventArgs e)
		{
			if (cbLogin.Text.Trim() == string.Empty)
			{
				cbLogin.Focus();
				return;
			}

			// Without a readable profile file, sign-in cannot proceed.
			if (loadedUsers == null)
				return;

			Profile profile = loadedUsers.GetProfileByLogin(cbLogin.Text);
			if (profile == null)
			{
				MessageBox.Show(string.Format(resMgr.GetRessource("SecurityManager.Profile.UnknownUser"), this.cbLogin.Text), Application.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.cbLogin.Text = string.Empty;
				this.txtPassword.Text = string.Empty;
				cbLogin.Focus();
				return;
			}

			if (!profile.isPasswordValid(txtPassword.Text))
			{
				MessageBox.Show(string.Format(resMgr.GetRessource("SecurityManager.Profile.WrongPassword"), profile.Login), Application.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.txtPassword.Text = string.Empty;
				txtPassword.Focus();
				return;
			}

			// Remembers this profile so that the next start preselects it in PopulateLoginCombo.
			loadedUsers.LastLoggedProfileID = profile.ID;
			try
			{
				SerializationTools.SerializeProfileManager(loadedUsers, ProfileManager.GetProfileManagerFilePath());
			}
			catch(Exception exc)
			{
				// A failed save is only written to the console, and sign-in continues.
				Console.WriteLine(exc.Message);
			}
			ToggleToLawfulConnection(profile);
		}

		private void lnkMitanorWebSite_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
		}


		/// <summary>
		/// Raises the maximum when the reported index passes it, so the value never exceeds it. For
		/// example, with a maximum of 5 and index 6, the maximum becomes 6 and the value 6.
		/// </summary>
		private void wrappersMgr_OnDllLoaded(object sender, DllLoadedEventArgs e)
		{
			this.SplashInformationText = string.Format(resMgr.GetRessource("ScenarioDesigner.Messages.OnDllLoaded"), e.DllName);
			if (e.CurrentIndex > this.SplashProgressBarMaximum)
				this.SplashProgressBarMaximum = e.CurrentIndex;
			this.SplashProgressBarValue = e.CurrentIndex;
			this.Refresh();
		}
		#endregion
		#endregion
	}
}
