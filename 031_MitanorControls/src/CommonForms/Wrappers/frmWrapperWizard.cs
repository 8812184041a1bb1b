/*
 * Provides a dialog form, based on frmBase, with a white top panel holding a logo and message
 * label, plus Previous and Next buttons next to the inherited Accept and Cancel buttons. Each
 * constructor ends in the four-argument one, which stores a Treatment and scenario name and places
 * the form at a given screen point. Cancel clears the stored Treatment and closes with
 * DialogResult.Cancel. Accept keeps it and closes with DialogResult.OK, so callers read
 * CurrentTreatment after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Mitanor.Controls.CommonForms.Wrappers
{
	public class frmWrapperWizard : Mitanor.Controls.CommonForms.frmBase
	{
		#region Properties
		protected Mitanor.MelnoRen.Ressources.PaseoRessourcesManager RessMgr;
		/// <summary>
		/// Set by the constructor, cleared to null by Cancel, and exposed read-only through
		/// CurrentTreatment.
		/// </summary>
		protected Mitanor.MelnoRen.PaseoObjects.Treatment currentTreatment;
		protected System.String scenarioName;
		#endregion

		#region Properties (getters/setters)
		public Mitanor.MelnoRen.PaseoObjects.Treatment CurrentTreatment
		{
			get
			{
				return currentTreatment;
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// The shorter constructors default to a new Treatment, an empty scenario name and the
		/// point (300, 200).
		/// </summary>
		public frmWrapperWizard() : this(new Mitanor.MelnoRen.PaseoObjects.Treatment(), string.Empty, new Point(300, 200))
		{
		}
        public frmWrapperWizard(System.String scenarioName) : this(new Mitanor.MelnoRen.PaseoObjects.Treatment(), scenarioName, new Point(300, 200))
		{
		}
        public frmWrapperWizard(Mitanor.MelnoRen.PaseoObjects.Treatment trt, System.String scenarioName) : this(trt, scenarioName, new Point(300, 200))
		{
		}
        public frmWrapperWizard(Mitanor.MelnoRen.PaseoObjects.Treatment trt, System.String scenarioName, Point displayLocation)
			: base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			RessMgr = new Mitanor.MelnoRen.Ressources.PaseoRessourcesManager();
			currentTreatment = trt;
			this.scenarioName = scenarioName;
			// This location is honoured because InitializeComponent sets StartPosition to Manual.
			this.Location = displayLocation;
		}
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmWrapperWizard));
            this.lblInfoWizardMessage = new System.Windows.Forms.Label();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.btnNext = new Janus.Windows.EditControls.UIButton();
            this.btnPrevious = new Janus.Windows.EditControls.UIButton();
            this.panelTopFrame = new Mitanor.Controls.Panel.SysarelPanel();
            this.panelTopFrame.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(496, 364);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new System.Drawing.Point(400, 364);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Text = "&Terminer";
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // lblInfoWizardMessage
            // 
            this.lblInfoWizardMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblInfoWizardMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoWizardMessage.Location = new System.Drawing.Point(112, 4);
            this.lblInfoWizardMessage.Name = "lblInfoWizardMessage";
            this.lblInfoWizardMessage.Size = new System.Drawing.Size(472, 56);
            this.lblInfoWizardMessage.TabIndex = 2;
            this.lblInfoWizardMessage.Text = "<Description>";
            // 
            // pbLogo
            // 
            this.pbLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbLogo.Image")));
            this.pbLogo.Location = new System.Drawing.Point(0, 0);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(105, 66);
            this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbLogo.TabIndex = 0;
            this.pbLogo.TabStop = false;
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNext.Icon")));
            this.btnNext.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Right;
            this.btnNext.Location = new System.Drawing.Point(304, 364);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(88, 28);
            this.btnNext.TabIndex = 23;
            this.btnNext.Text = "&Suivant";
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrevious.Icon = ((System.Drawing.Icon)(resources.GetObject("btnPrevious.Icon")));
            this.btnPrevious.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Left;
            this.btnPrevious.Location = new System.Drawing.Point(208, 364);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(88, 28);
            this.btnPrevious.TabIndex = 24;
            this.btnPrevious.Text = "&Précédent";
            // 
            // panelTopFrame
            // 
            this.panelTopFrame.AllowDrop = true;
            this.panelTopFrame.AlphaBlend = ((System.Byte)(255));
            this.panelTopFrame.BackColor = System.Drawing.Color.White;
            this.panelTopFrame.Border3DStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.panelTopFrame.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
            this.panelTopFrame.Controls.Add(this.pbLogo);
            this.panelTopFrame.Controls.Add(this.lblInfoWizardMessage);
            this.panelTopFrame.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopFrame.FlipMode = false;
            this.panelTopFrame.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panelTopFrame.Location = new System.Drawing.Point(0, 0);
            this.panelTopFrame.Name = "panelTopFrame";
            this.panelTopFrame.PanelStyle = Mitanor.Controls.Panel.SysarelPanel.XPStyle.Standard;
            this.panelTopFrame.Size = new System.Drawing.Size(594, 67);
            this.panelTopFrame.TabIndex = 25;
            // 
            // frmWrapperWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
            this.ClientSize = new System.Drawing.Size(594, 398);
            this.Controls.Add(this.panelTopFrame);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnNext);
            this.MinimumSize = new System.Drawing.Size(600, 430);
            this.Name = "frmWrapperWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Controls.SetChildIndex(this.btnAccept, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnNext, 0);
            this.Controls.SetChildIndex(this.btnPrevious, 0);
            this.Controls.SetChildIndex(this.panelTopFrame, 0);
            this.panelTopFrame.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Buttons

        public override void btnCancel_Click(object sender, System.EventArgs e)
		{
			// After a cancel, CurrentTreatment returns null instead of the object the form was
			// given.
			currentTreatment = null;
			DialogResult = DialogResult.Cancel;
			this.Close();
		}

        public override void btnAccept_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
			this.Close();
		}

		#endregion
        protected System.Windows.Forms.Label lblInfoWizardMessage;
        private Mitanor.Controls.Panel.SysarelPanel panelTopFrame;
        protected System.Windows.Forms.PictureBox pbLogo;
        protected Janus.Windows.EditControls.UIButton btnNext;
        protected Janus.Windows.EditControls.UIButton btnPrevious;
        private System.ComponentModel.IContainer components;
    }
}
