namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
    using Mitanor.Controls.CommonForms;


    /// <summary>
    /// About the Designer Scenario 
    /// </summary>
    public class frmAbout : frmSplashBase
	{
        /// <summary>
        /// Last value given to SplashInformationText, kept without the display prefix so OnPaint
        /// can rebuild the label text from it.
        /// </summary>
        private string currentInfo;
		private System.ComponentModel.Container components = null;
        private System.Windows.Forms.TextBox lblInfos;
        private System.Windows.Forms.GroupBox gbxLicense;
        private System.Windows.Forms.Label lblWarningLicense;
        private Janus.Windows.EditControls.UIButton btnOk;
        private System.Windows.Forms.Label lblLicenseInfo;
        private System.Windows.Forms.LinkLabel lnkMitanorWebSite;

		private void InitializeComponent()
		{
            this.lnkMitanorWebSite = new System.Windows.Forms.LinkLabel();
            this.lblInfos = new System.Windows.Forms.TextBox();
            this.gbxLicense = new System.Windows.Forms.GroupBox();
            this.lblLicenseInfo = new System.Windows.Forms.Label();
            this.lblWarningLicense = new System.Windows.Forms.Label();
            this.btnOk = new Janus.Windows.EditControls.UIButton();
            ((System.ComponentModel.ISupportInitialize)(this.picMitanor)).BeginInit();
            this.gbxLicense.SuspendLayout();
            this.SuspendLayout();
            // 
            // picMitanor
            // 
            this.picMitanor.Size = new System.Drawing.Size(474, 450);
            // 
            // lnkMitanorWebSite
            // 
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
            // lblInfos
            // 
            this.lblInfos.BackColor = System.Drawing.Color.White;
            this.lblInfos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInfos.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblInfos.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblInfos.Enabled = false;
            this.lblInfos.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfos.Location = new System.Drawing.Point(0, 450);
            this.lblInfos.Name = "lblInfos";
            this.lblInfos.Size = new System.Drawing.Size(474, 14);
            this.lblInfos.TabIndex = 5;
            this.lblInfos.Text = "<Informations...>";
            // 
            // gbxLicense
            // 
            this.gbxLicense.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxLicense.Controls.Add(this.lblLicenseInfo);
            this.gbxLicense.Location = new System.Drawing.Point(0, 243);
            this.gbxLicense.Name = "gbxLicense";
            this.gbxLicense.Size = new System.Drawing.Size(474, 73);
            this.gbxLicense.TabIndex = 10;
            this.gbxLicense.TabStop = false;
            this.gbxLicense.Text = "<License>";
            // 
            // lblLicenseInfo
            // 
            this.lblLicenseInfo.AutoSize = true;
            this.lblLicenseInfo.Location = new System.Drawing.Point(118, 28);
            this.lblLicenseInfo.Name = "lblLicenseInfo";
            this.lblLicenseInfo.Size = new System.Drawing.Size(94, 13);
            this.lblLicenseInfo.TabIndex = 0;
            this.lblLicenseInfo.Text = "<License Info>";
            // 
            // lblWarningLicense
            // 
            this.lblWarningLicense.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWarningLicense.BackColor = System.Drawing.Color.Transparent;
            this.lblWarningLicense.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWarningLicense.Location = new System.Drawing.Point(10, 330);
            this.lblWarningLicense.Name = "lblWarningLicense";
            this.lblWarningLicense.Size = new System.Drawing.Size(454, 100);
            this.lblWarningLicense.TabIndex = 15;
            this.lblWarningLicense.Text = "<LicenseWarningText>";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.FlatBorderColor = System.Drawing.Color.Black;
            this.btnOk.HighlightActiveButton = false;
            this.btnOk.Location = new System.Drawing.Point(367, 438);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(104, 24);
            this.btnOk.StateStyles.FormatStyle.BackColor = System.Drawing.Color.White;
            this.btnOk.StateStyles.HotFormatStyle.FontBold = Janus.Windows.UI.TriState.True;
            this.btnOk.TabIndex = 16;
            this.btnOk.Text = "<Ok>";
            this.btnOk.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // frmAbout
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(474, 464);
            this.Controls.Add(this.lnkMitanorWebSite);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.gbxLicense);
            this.Controls.Add(this.lblWarningLicense);
            this.Controls.Add(this.lblInfos);
            this.Name = "frmAbout";
            this.Controls.SetChildIndex(this.lblInfos, 0);
            this.Controls.SetChildIndex(this.lblWarningLicense, 0);
            this.Controls.SetChildIndex(this.picMitanor, 0);
            this.Controls.SetChildIndex(this.lblProduct, 0);
            this.Controls.SetChildIndex(this.lblVersion, 0);
            this.Controls.SetChildIndex(this.lblEdition, 0);
            this.Controls.SetChildIndex(this.gbxLicense, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.lnkMitanorWebSite, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picMitanor)).EndInit();
            this.gbxLicense.ResumeLayout(false);
            this.gbxLicense.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        /// <summary>
        /// Set and get Splash information text
        /// </summary>
        public string SplashInformationText
        {
            get { return this.currentInfo; }
            set
            {
                this.currentInfo = value;
                // A leading space is added for display only; the getter still returns the raw
                // value, so "abc" reads back as "abc" while the label shows " abc".
                this.lblInfos.Text = string.Format(" {0}", value);
            }
        }

		public frmAbout()
		{
			InitializeComponent();
            // Makes the Escape key act on btnOk.
            this.CancelButton = this.btnOk;
		}

        /// <summary>
        /// Initialize texts...
        /// </summary>
        protected override void InitializeText()
        {
            base.InitializeText();

            // Initialize forms texts...
            this.lblProduct.Text = this.resMgr.GetRessource("ScenarioDesigner.Application.DisplayName");
            this.lnkMitanorWebSite.Visible = true;
            // Set Splash information (bottom)

            // Assembly copyright
            System.Reflection.Assembly aInfo = System.Reflection.Assembly.GetExecutingAssembly();
            // Inherited attributes are included in the search; only the first entry of the result
            // is read below.
            object[] attCopyright = aInfo.GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), true);
            if (attCopyright[0] is System.Reflection.AssemblyCopyrightAttribute)
            {
                System.Reflection.AssemblyCopyrightAttribute asmCopyRight = (System.Reflection.AssemblyCopyrightAttribute)attCopyright[0];
                this.SplashInformationText = asmCopyRight.Copyright;
            }


            this.btnOk.Text = this.resMgr.GetRessource("Controls.ExceptionBox.Accept");
            // Makes the whole label text a single link whose data is that same text, which
            // lnkMitanorWebSite_LinkClicked hands to Process.Start.
            this.lnkMitanorWebSite.Links.Add(0, this.lnkMitanorWebSite.Text.Length, this.lnkMitanorWebSite.Text);

            this.gbxLicense.Text = this.resMgr.GetRessource("ScenarioDesigner.ConcededLicense");
            this.lblWarningLicense.Text = this.resMgr.GetRessource("ScenarioDesigner.LicenseWarning");
            // The license warning text is loaded but kept hidden.
            this.lblWarningLicense.Visible = false;
            this.lblLicenseInfo.Text = this.resMgr.GetRessource("ScenarioDesigner.License.Infos");

        }

        /// <summary>
        /// Paint current Splash form
        /// </summary>
        /// <param name="e"><see cref="System.Windows.Forms.PaintEventArgs"/></param>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            // Rewrites the label from currentInfo on each paint, so it shows the last stored value
            // even if its text was changed directly.
            this.lblInfos.Text = String.Format(" {0}", this.currentInfo);
        }

        protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void lnkMitanorWebSite_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // The link data added in InitializeText is the label text, so the shell opens that
            // address.
            System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
        }
	}
}
