/*
 * A settings dialog that edits the profile-manager file path, stored in the registry, and a
 * password pair. The constructor builds the controls, fills their captions from resource keys, and
 * then loads the path from the registry. On Accept, CheckParameters first requires a non-empty
 * path and then a confirmation equal to the password. Only when both checks pass is the path
 * written back and the base accept handler run. SaveParameters writes only the path, so the
 * password leaves the form only through ConnectedProfilePassword.
 */
using System;
using System.Windows.Forms;
using Mitanor.MelnoRen.RegistryOps;

namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms
{
  /// <summary>
  /// This class permits to manage form to manage parameters of application
  /// </summary>
  public class frmParameters : Mitanor.Controls.CommonForms.frmBase
  {
    #region private members
    /// <summary>
    /// Created in the constructor before LoadParameters, which reads through it; it is used again
    /// by SaveParameters on Accept.
    /// </summary>
    RegistryManager     regMgr;
    #endregion

    #region private ressources
    private Janus.Windows.EditControls.UIGroupBox uiBackground;
    private Janus.Windows.UI.Tab.UITab uiTabParameters;
    private Janus.Windows.UI.Tab.UITabPage uiTabPageGeneral;
    private System.Windows.Forms.GroupBox gbxChangePassword;
    private System.Windows.Forms.Label lblConfirmation;
    private Janus.Windows.GridEX.EditControls.EditBox txtConfirmation;
    private System.Windows.Forms.Label lblPassword;
    private Janus.Windows.GridEX.EditControls.EditBox txtPassword;
    private System.Windows.Forms.GroupBox gbxProfileManagerFilePath;
    private System.Windows.Forms.PictureBox pbWarning;
    private System.Windows.Forms.Label lblWarning;
    private Mitanor.Controls.Buttons.SysarelEllipsisButton pebBrowse;
    private Janus.Windows.GridEX.EditControls.EditBox txtProfileManagerFilePath;
    private System.ComponentModel.IContainer components;
    #endregion

    public frmParameters()
    {
      // on initialise
      this.InitializeComponent();
      // The order matters: the controls must exist before InitializeText and LoadParameters write
      // to them, and regMgr must exist before LoadParameters reads the registry.
      this.regMgr   =  new RegistryManager();
      // on initialise le texte
      this.InitializeText();
      // on charge les parametres
      this.LoadParameters();
    }

    #region public properties    
    // on associe les mots de passe en écriture que en lecture
    public string ConnectedProfilePassword
    {
      get
      {
        // Only the first box is returned; at Accept time CheckParameters has already required the
        // confirmation box to hold the same text.
        return txtPassword.Text;
      }
      set
      {
        // Both boxes get the value so that a preset password passes the confirmation check without
        // being retyped.
        txtPassword.Text      = value;
        txtConfirmation.Text  = value;
      }
    }
    #endregion

    #region private methods    
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmParameters));
      this.uiBackground = new Janus.Windows.EditControls.UIGroupBox();
      this.uiTabParameters = new Janus.Windows.UI.Tab.UITab();
      this.uiTabPageGeneral = new Janus.Windows.UI.Tab.UITabPage();
      this.gbxChangePassword = new System.Windows.Forms.GroupBox();
      this.lblConfirmation = new System.Windows.Forms.Label();
      this.txtConfirmation = new Janus.Windows.GridEX.EditControls.EditBox();
      this.lblPassword = new System.Windows.Forms.Label();
      this.txtPassword = new Janus.Windows.GridEX.EditControls.EditBox();
      this.gbxProfileManagerFilePath = new System.Windows.Forms.GroupBox();
      this.pbWarning = new System.Windows.Forms.PictureBox();
      this.lblWarning = new System.Windows.Forms.Label();
      this.pebBrowse = new Mitanor.Controls.Buttons.SysarelEllipsisButton();
      this.txtProfileManagerFilePath = new Janus.Windows.GridEX.EditControls.EditBox();
      ((System.ComponentModel.ISupportInitialize)(this.uiBackground)).BeginInit();
      this.uiBackground.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.uiTabParameters)).BeginInit();
      this.uiTabParameters.SuspendLayout();
      this.uiTabPageGeneral.SuspendLayout();
      this.gbxChangePassword.SuspendLayout();
      this.gbxProfileManagerFilePath.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).BeginInit();
      this.SuspendLayout();
      // 
      // btnCancel
      // 
      this.btnCancel.Location = new System.Drawing.Point(502, 392);
      // 
      // btnAccept
      // 
      this.btnAccept.Location = new System.Drawing.Point(406, 392);
      // 
      // uiBackground
      // 
      this.uiBackground.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.Panel;
      this.uiBackground.Controls.Add(this.uiTabParameters);
      this.uiBackground.Dock = System.Windows.Forms.DockStyle.Fill;
      this.uiBackground.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
      this.uiBackground.Location = new System.Drawing.Point(0, 0);
      this.uiBackground.Name = "uiBackground";
      this.uiBackground.Size = new System.Drawing.Size(594, 425);
      this.uiBackground.TabIndex = 30;
      this.uiBackground.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
      // 
      // uiTabParameters
      // 
      this.uiTabParameters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.uiTabParameters.Controls.Add(this.uiTabPageGeneral);
      this.uiTabParameters.Location = new System.Drawing.Point(0, 0);
      this.uiTabParameters.Name = "uiTabParameters";
      this.uiTabParameters.ShowFocusRectangle = false;
      this.uiTabParameters.Size = new System.Drawing.Size(594, 386);
      this.uiTabParameters.TabIndex = 24;
      this.uiTabParameters.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
            this.uiTabPageGeneral});
      this.uiTabParameters.VisualStyle = Janus.Windows.UI.Tab.TabVisualStyle.Office2003;
      // 
      // uiTabPageGeneral
      // 
      this.uiTabPageGeneral.Controls.Add(this.gbxChangePassword);
      this.uiTabPageGeneral.Controls.Add(this.gbxProfileManagerFilePath);
      this.uiTabPageGeneral.Image = ((System.Drawing.Image)(resources.GetObject("uiTabPageGeneral.Image")));
      this.uiTabPageGeneral.Key = "tpGeneral";
      this.uiTabPageGeneral.Location = new System.Drawing.Point(1, 23);
      this.uiTabPageGeneral.Name = "uiTabPageGeneral";
      this.uiTabPageGeneral.Size = new System.Drawing.Size(592, 362);
      this.uiTabPageGeneral.TabIndex = 0;
      this.uiTabPageGeneral.Text = "<General>";
      // 
      // gbxChangePassword
      // 
      this.gbxChangePassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.gbxChangePassword.BackColor = System.Drawing.Color.Transparent;
      this.gbxChangePassword.Controls.Add(this.lblConfirmation);
      this.gbxChangePassword.Controls.Add(this.txtConfirmation);
      this.gbxChangePassword.Controls.Add(this.lblPassword);
      this.gbxChangePassword.Controls.Add(this.txtPassword);
      this.gbxChangePassword.Location = new System.Drawing.Point(8, 144);
      this.gbxChangePassword.Name = "gbxChangePassword";
      this.gbxChangePassword.Size = new System.Drawing.Size(576, 112);
      this.gbxChangePassword.TabIndex = 1;
      this.gbxChangePassword.TabStop = false;
      this.gbxChangePassword.Text = "<Password Change>";
      // 
      // lblConfirmation
      // 
      this.lblConfirmation.AutoSize = true;
      this.lblConfirmation.BackColor = System.Drawing.Color.Transparent;
      this.lblConfirmation.Location = new System.Drawing.Point(16, 70);
      this.lblConfirmation.Name = "lblConfirmation";
      this.lblConfirmation.Size = new System.Drawing.Size(99, 13);
      this.lblConfirmation.TabIndex = 25;
      this.lblConfirmation.Text = "<Confirmation>";
      this.lblConfirmation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // txtConfirmation
      // 
      this.txtConfirmation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtConfirmation.AutoScrollMargin = new System.Drawing.Size(0, 0);
      this.txtConfirmation.AutoScrollMinSize = new System.Drawing.Size(0, 0);
      this.txtConfirmation.Location = new System.Drawing.Point(168, 65);
      this.txtConfirmation.Name = "txtConfirmation";
      this.txtConfirmation.PasswordChar = '*';
      this.txtConfirmation.Size = new System.Drawing.Size(372, 21);
      this.txtConfirmation.TabIndex = 1;
      this.txtConfirmation.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
      this.txtConfirmation.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
      this.txtConfirmation.Click += new System.EventHandler(this.txtConfirmation_Click);
      // 
      // lblPassword
      // 
      this.lblPassword.AutoSize = true;
      this.lblPassword.BackColor = System.Drawing.Color.Transparent;
      this.lblPassword.Location = new System.Drawing.Point(16, 42);
      this.lblPassword.Name = "lblPassword";
      this.lblPassword.Size = new System.Drawing.Size(79, 13);
      this.lblPassword.TabIndex = 24;
      this.lblPassword.Text = "<Password>";
      this.lblPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // txtPassword
      // 
      this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtPassword.AutoScrollMargin = new System.Drawing.Size(0, 0);
      this.txtPassword.AutoScrollMinSize = new System.Drawing.Size(0, 0);
      this.txtPassword.Location = new System.Drawing.Point(168, 38);
      this.txtPassword.Name = "txtPassword";
      this.txtPassword.PasswordChar = '*';
      this.txtPassword.Size = new System.Drawing.Size(372, 21);
      this.txtPassword.TabIndex = 0;
      this.txtPassword.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
      this.txtPassword.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
      this.txtPassword.Click += new System.EventHandler(this.txtPassword_Click);
      // 
      // gbxProfileManagerFilePath
      // 
      this.gbxProfileManagerFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.gbxProfileManagerFilePath.BackColor = System.Drawing.Color.Transparent;
      this.gbxProfileManagerFilePath.Controls.Add(this.pbWarning);
      this.gbxProfileManagerFilePath.Controls.Add(this.lblWarning);
      this.gbxProfileManagerFilePath.Controls.Add(this.pebBrowse);
      this.gbxProfileManagerFilePath.Controls.Add(this.txtProfileManagerFilePath);
      this.gbxProfileManagerFilePath.Location = new System.Drawing.Point(8, 8);
      this.gbxProfileManagerFilePath.Name = "gbxProfileManagerFilePath";
      this.gbxProfileManagerFilePath.Size = new System.Drawing.Size(576, 120);
      this.gbxProfileManagerFilePath.TabIndex = 0;
      this.gbxProfileManagerFilePath.TabStop = false;
      this.gbxProfileManagerFilePath.Text = "<Security Model File Path>";
      // 
      // pbWarning
      // 
      this.pbWarning.BackColor = System.Drawing.Color.Transparent;
      this.pbWarning.Image = ((System.Drawing.Image)(resources.GetObject("pbWarning.Image")));
      this.pbWarning.Location = new System.Drawing.Point(16, 75);
      this.pbWarning.Name = "pbWarning";
      this.pbWarning.Size = new System.Drawing.Size(32, 32);
      this.pbWarning.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pbWarning.TabIndex = 4;
      this.pbWarning.TabStop = false;
      // 
      // lblWarning
      // 
      this.lblWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lblWarning.BackColor = System.Drawing.Color.Transparent;
      this.lblWarning.Location = new System.Drawing.Point(51, 78);
      this.lblWarning.Name = "lblWarning";
      this.lblWarning.Size = new System.Drawing.Size(519, 30);
      this.lblWarning.TabIndex = 3;
      this.lblWarning.Text = "<Warning>";
      // 
      // pebBrowse
      // 
      this.pebBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.pebBrowse.CommonDialogMultiselect = false;
      this.pebBrowse.CommonDialogTitleRessourceKey = null;
      this.pebBrowse.CommonDialogType = Mitanor.Controls.Buttons.CommonDialogSelection.OpenFile;
      this.pebBrowse.FilterDialogRessourceKey = "ScenarioDesigner.Filter.XML";
      this.pebBrowse.HighlightActiveButton = false;
      this.pebBrowse.InitialDirectory = null;
      this.pebBrowse.Location = new System.Drawing.Point(543, 32);
      this.pebBrowse.Name = "pebBrowse";
      this.pebBrowse.ShowOnlyFileName = false;
      this.pebBrowse.Size = new System.Drawing.Size(20, 20);
      this.pebBrowse.TabIndex = 1;
      this.pebBrowse.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
      this.pebBrowse.SelectedNamesChanged += new Mitanor.Controls.Buttons.SelectedNamesChanged(this.pebBrowse_SelectedNamesChanged);
      // 
      // txtProfileManagerFilePath
      // 
      this.txtProfileManagerFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtProfileManagerFilePath.AutoScrollMargin = new System.Drawing.Size(0, 0);
      this.txtProfileManagerFilePath.AutoScrollMinSize = new System.Drawing.Size(0, 0);
      this.txtProfileManagerFilePath.Location = new System.Drawing.Point(16, 32);
      this.txtProfileManagerFilePath.Name = "txtProfileManagerFilePath";
      this.txtProfileManagerFilePath.Size = new System.Drawing.Size(524, 21);
      this.txtProfileManagerFilePath.TabIndex = 0;
      this.txtProfileManagerFilePath.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
      this.txtProfileManagerFilePath.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
      // 
      // frmParameters
      // 
      this.ClientSize = new System.Drawing.Size(594, 425);
      this.Controls.Add(this.uiBackground);
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "frmParameters";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "<ScenarioDesigner.Parameters.Title>";
      this.Controls.SetChildIndex(this.uiBackground, 0);
      this.Controls.SetChildIndex(this.btnAccept, 0);
      this.Controls.SetChildIndex(this.btnCancel, 0);
      ((System.ComponentModel.ISupportInitialize)(this.uiBackground)).EndInit();
      this.uiBackground.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.uiTabParameters)).EndInit();
      this.uiTabParameters.ResumeLayout(false);
      this.uiTabPageGeneral.ResumeLayout(false);
      this.gbxChangePassword.ResumeLayout(false);
      this.gbxChangePassword.PerformLayout();
      this.gbxProfileManagerFilePath.ResumeLayout(false);
      this.gbxProfileManagerFilePath.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).EndInit();
      this.ResumeLayout(false);

    }
 
    // permet de verifier les parametres d'edition
    private bool CheckParameters()
    {
      // on verifie que l'on a un chemin pour le fichier des profils
      if (txtProfileManagerFilePath.Text.Equals(string.Empty))
      {
        // The path check runs before the password check, so an empty path is reported first even
        // when the passwords also differ.
        System.Windows.Forms.MessageBox.Show(resMgr.GetRessource("ScenarioDesigner.Warning.MissingProfileManagerFilePath"), 
                                             System.Windows.Forms.Application.ProductName,
                                             System.Windows.Forms.MessageBoxButtons.OK,
                                             System.Windows.Forms.MessageBoxIcon.Warning);
        // Switches to the General tab so the field that is about to be focused is visible.
        uiTabParameters.SelectedTab   =  uiTabPageGeneral;
        // on focalise sur le champ SecurityPath
        txtProfileManagerFilePath.Focus();
        // dans tous les cas
        return false;
      }
      // on verifie que l'on a bien deux mots de passe identiques
      if (!txtConfirmation.Text.Equals(txtPassword.Text))
      {
        // The comparison is exact and case-sensitive: "abc" against "abd" fails, while two empty
        // boxes are equal and pass.
        System.Windows.Forms.MessageBox.Show(resMgr.GetRessource("ScenarioDesigner.Warning.WrongPasswordConfirmation"),
          System.Windows.Forms.Application.ProductName,
          System.Windows.Forms.MessageBoxButtons.OK,
          System.Windows.Forms.MessageBoxIcon.Error);
        // on focalise sur le champ de confirmation
        txtConfirmation.Focus();
        // dans tous les cas
        return false;
      }
      // dans tous les autres cas
      return true;
    }

    // permet de desactiver la change password box groupe
    public void DisableChangePasswordGroupBox()
    {
      // Disabling the group box also disables the two password boxes inside it.
      // ConnectedProfilePassword still returns whatever text they already hold.
      gbxChangePassword.Enabled   = false;
    }

    // on initialise les textes de la fenetre
    private void InitializeText()
    {
      // on initialise le titre de la fenetre
      this.Text                   =  resMgr.GetRessource("ScenarioDesigner.Parameters.Title");
      // on initialise les onglets
      uiTabPageGeneral.Text       =  resMgr.GetRessource("ScenarioDesigner.Info.General");
      // on initialise les titres des ecrans
      gbxProfileManagerFilePath.Text  =  resMgr.GetRessource("ScenarioDesigner.Parameters.SecurityFile");
      gbxChangePassword.Text          =  resMgr.GetRessource("ScenarioDesigner.Parameters.ChangePassword");
      // on initialise les libelles
      lblWarning.Text                 =  resMgr.GetRessource("ScenarioDesigner.Parameters.Warning");
      lblPassword.Text                =  resMgr.GetRessource("SecurityManager.Profile.Password");
      lblConfirmation.Text            =  resMgr.GetRessource("SecurityManager.Profile.Confirmation");
    }
    
    // permet de charger les paramatres depuis la base de registre
    private void LoadParameters()
    {
      // on récupère le chemin du profilManager
      // on go chercher la valeur dans la base de registre
      object val  = regMgr.GetValue(string.Empty, "ProfileManagerFilePath", PaseoKeys.Configuration );
      // si la cle a ete trouvee, on l'utilise
      if (val.ToString() != "Clé de registre non trouvé")
      {
        // GetValue signals a missing key with a fixed message string rather than null, so any
        // other returned text is taken as the path.
        txtProfileManagerFilePath.Text = val.ToString();
      }
        // sinon, on vide
      else
      {
        // Without a stored path, the box stays empty and Accept is refused until the user enters
        // one.
        txtProfileManagerFilePath.Text = String.Empty;
      }
    }

    // sauvegarde les parametres dans la base de registre
    private void SaveParameters()
    {
      // on sauve le chemin du profilManager
      regMgr.SetValue(PaseoKeys.Configuration, String.Empty, "ProfileManagerFilePath", txtProfileManagerFilePath.Text);
    }

    #region protected method
    // permet de disposer des ressources
    protected override void Dispose( bool disposing )
    {
      // Managed components are released only when disposing is true; the base form is disposed in
      // both cases.
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
    #endregion

    #endregion

    #region protected methods
    // permet de valider les parametres
    public override void btnAccept_Click(object sender, EventArgs e)
    {
      // on verifie les parametres
      if (CheckParameters())
      {
        // on sauve les parametres
        SaveParameters();
        // on continue
        base.btnAccept_Click(sender, e);
      }
    }
    #endregion        

    #region protected events
    // permet de sélectionner le fichier
    private void pebBrowse_SelectedNamesChanged(object sender, Mitanor.Controls.Buttons.SysarelEllipsisButtonEventArgs e)
    {
      // The browse button is set up for single selection, so only the first selected name is used,
      // and it replaces the path box text.
      txtProfileManagerFilePath.Text = e.SelectedNames[0];
    }

    /// <summary>
    /// Clicking selects the whole masked text, so typing replaces the password instead of appending
    /// to it.
    /// </summary>
    private void txtPassword_Click(object sender, EventArgs e)
    {
      txtPassword.SelectAll();
    }

    /// <summary>
    /// Same select-all on click as the password box, so a retyped confirmation replaces the old
    /// one.
    /// </summary>
    private void txtConfirmation_Click(object sender, EventArgs e)
    {
      txtConfirmation.SelectAll();
    }
    #endregion    
  }
}
