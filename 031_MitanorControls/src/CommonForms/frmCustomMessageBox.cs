/*
 * Builds a message dialog on top of frmBase that shows a text, a gallery icon and an optional
 * "stop message" check box whose state callers read back through StopMessage. The shorter
 * constructors chain down to the four-argument one, which sets the localized check-box text and
 * the product-name title and then sizes the form to the measured text. The accept button also
 * serves as the cancel button and returns DialogResult.Cancel.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using Janus.Windows.EditControls;
using Mitanor.MelnoRen.ToolBox;

namespace Mitanor.Controls.CommonForms
{
	internal class frmCustomMessageBox : frmBase
	{
		#region - Costruttori e distruttori -

		public frmCustomMessageBox(string text) : this(text, CustomMessageBoxIcon.Information, false)
		{
		}

		public frmCustomMessageBox(string text, CustomMessageBoxIcon icon) : this(text, icon, false)
		{
		}

		public frmCustomMessageBox(string text, CustomMessageBoxIcon icon, bool stopMessage) : this(text, icon, stopMessage, true)
		{
		}
		public frmCustomMessageBox(string text, CustomMessageBoxIcon icon, bool stopMessage, bool showStopMessage)
		{
			// Must run first, because every assignment below writes into controls this call
			// creates.
			InitializeComponent();

			this.chkStopMessage.Text = resMgr.GetRessource("Controls.StopMessage");

			this.Text = Application.ProductName;
			MessageText = text;
			MessageIcon = icon;
			this.StopMessage = stopMessage;
			this.chkStopMessage.Visible = showStopMessage;

			// riposiziono i pulsanti
			Graphics graphics = this.CreateGraphics();
			SizeF sizeF = graphics.MeasureString(text, this.Font);
			// Width is the measured text plus the label's left offset of 55 and a 20-pixel margin,
			// so a 300-pixel text gives 375.
			this.Width = sizeF.ToSize().Width + this.lblMessageText.Left + 20;
			// Centres the accept button: a 375-pixel form and a 75-pixel button give a left of
			// 150.
			int newLeft = (this.Width - this.btnAccept.Width) / 2;
			this.btnAccept.Left = newLeft;
		} 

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

		#region - Windows Form Designer generated code -

		private void InitializeComponent()
		{
			this.uiBackground = new Janus.Windows.EditControls.UIGroupBox();
			this.picMessageIcon = new System.Windows.Forms.PictureBox();
			this.lblMessageText = new System.Windows.Forms.Label();
			this.chkStopMessage = new Janus.Windows.EditControls.UICheckBox();
			((System.ComponentModel.ISupportInitialize)(this.uiBackground)).BeginInit();
			this.uiBackground.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picMessageIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(257, 83);
			this.btnCancel.Visible = false;
			// 
			// btnAccept
			// 
			this.btnAccept.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnAccept.Location = new System.Drawing.Point(131, 83);
			this.btnAccept.ShowFocusRectangle = false;
			// 
			// uiBackground
			// 
			this.uiBackground.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.PanelInformation;
			this.uiBackground.Controls.Add(this.picMessageIcon);
			this.uiBackground.Controls.Add(this.lblMessageText);
			this.uiBackground.Controls.Add(this.chkStopMessage);
			this.uiBackground.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uiBackground.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
			this.uiBackground.Location = new System.Drawing.Point(0, 0);
			this.uiBackground.Name = "uiBackground";
			this.uiBackground.Size = new System.Drawing.Size(350, 115);
			this.uiBackground.TabIndex = 27;
			this.uiBackground.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// picMessageIcon
			// 
			this.picMessageIcon.BackColor = System.Drawing.Color.Transparent;
			this.picMessageIcon.Location = new System.Drawing.Point(13, 10);
			this.picMessageIcon.Name = "picMessageIcon";
			this.picMessageIcon.Size = new System.Drawing.Size(32, 32);
			this.picMessageIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picMessageIcon.TabIndex = 27;
			this.picMessageIcon.TabStop = false;
			// 
			// lblMessageText
			// 
			this.lblMessageText.AutoSize = true;
			this.lblMessageText.BackColor = System.Drawing.Color.Transparent;
			this.lblMessageText.Location = new System.Drawing.Point(55, 20);
			this.lblMessageText.Name = "lblMessageText";
			this.lblMessageText.Size = new System.Drawing.Size(103, 13);
			this.lblMessageText.TabIndex = 29;
			this.lblMessageText.Text = "<Message Text>";
			// 
			// chkStopMessage
			// 
			this.chkStopMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.chkStopMessage.BackColor = System.Drawing.Color.Transparent;
			this.chkStopMessage.Location = new System.Drawing.Point(55, 53);
			this.chkStopMessage.Name = "chkStopMessage";
			this.chkStopMessage.Size = new System.Drawing.Size(283, 16);
			this.chkStopMessage.TabIndex = 28;
			this.chkStopMessage.Text = "<StopMessage>";
			this.chkStopMessage.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// frmCustomMessageBox
			// 
			this.CancelButton = this.btnAccept;
			this.ClientSize = new System.Drawing.Size(350, 115);
			this.Controls.Add(this.uiBackground);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "frmCustomMessageBox";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "<Message Box Title>";
			this.Controls.SetChildIndex(this.uiBackground, 0);
			this.Controls.SetChildIndex(this.btnAccept, 0);
			this.Controls.SetChildIndex(this.btnCancel, 0);
			((System.ComponentModel.ISupportInitialize)(this.uiBackground)).EndInit();
			this.uiBackground.ResumeLayout(false);
			this.uiBackground.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picMessageIcon)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region - Metodi privati -

		/// <summary>
		/// Imposta l'immagine in base al parametro
		/// </summary>
		private void SetMessageBoxIcon(CustomMessageBoxIcon icon)
		{
			// The gallery key is "NoteType." plus the enum name, for example
			// "NoteType.Information".
			this.picMessageIcon.Image = IconsToolbox.LoadImageFromGallery(String.Format("NoteType.{0}", icon.ToString()));
		}

		#endregion

		#region - Proprietà pubbliche -

		public bool StopMessage
		{
			get
			{
				return this.chkStopMessage.Checked;
			}
			set
			{
				this.chkStopMessage.Checked = value;
			}
		}

		public CustomMessageBoxIcon MessageIcon
		{
			get
			{
				return (CustomMessageBoxIcon)this.picMessageIcon.Tag;
			}
			set
			{
				// The icon is kept in Tag so the getter can return it by unboxing.
				this.picMessageIcon.Tag = value;
                SetMessageBoxIcon(value);
			}
		}

		public string MessageText
		{
			get
			{
				return this.lblMessageText.Text;
			}
			set
			{
				this.lblMessageText.Text = value;
			}
		}
		#endregion

		#region - Dichiarazioni private -

		private System.ComponentModel.IContainer components;		
		private Janus.Windows.EditControls.UIGroupBox uiBackground;
		private System.Windows.Forms.PictureBox picMessageIcon;
		private System.Windows.Forms.Label lblMessageText;
		private Janus.Windows.EditControls.UICheckBox chkStopMessage;
		#endregion
	}
}
