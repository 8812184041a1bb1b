using System;
using System.Windows.Forms;
using Mitanor.MelnoRen.Ressources;

namespace Mitanor.Controls.CommonForms
{
	/// <summary>
	/// Base of the application's dialogs: an accept and a cancel button already in Controls, the
	/// resource manager, and virtual click handlers that derived forms override. By default the
	/// accept button closes the dialog with OK and the cancel button with Cancel.
	/// </summary>
	public class frmBase : System.Windows.Forms.Form
	{
		protected Janus.Windows.EditControls.UIButton btnAccept;
		protected Janus.Windows.EditControls.UIButton btnCancel;
		protected PaseoRessourcesManager resMgr;

		public frmBase()
		{
			InitializeComponent();
			resMgr = new PaseoRessourcesManager();
			// Derived designers run after this and may replace these texts.
			this.btnAccept.Text = resMgr.GetRessource("Controls.ExceptionBox.Accept");
			this.btnCancel.Text = resMgr.GetRessource("ScenarioDesigner.Buttons.Cancel");
		}

		private void InitializeComponent()
		{
			this.btnAccept = new Janus.Windows.EditControls.UIButton();
			this.btnCancel = new Janus.Windows.EditControls.UIButton();
			this.SuspendLayout();
			// 
			// btnAccept
			// 
			this.btnAccept.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnAccept.Location = new System.Drawing.Point(112, 236);
			this.btnAccept.Name = "btnAccept";
			this.btnAccept.Size = new System.Drawing.Size(84, 26);
			this.btnAccept.TabIndex = 100;
			this.btnAccept.Text = "OK";
			this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(206, 236);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(84, 26);
			this.btnCancel.TabIndex = 101;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmBase
			// 
			this.AcceptButton = this.btnAccept;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(300, 268);
			this.Controls.Add(this.btnAccept);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmBase";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Closes the dialog with DialogResult.OK.
		/// </summary>
		protected void Accept()
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Closes the dialog with DialogResult.Cancel.
		/// </summary>
		protected void Cancel()
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		public virtual void btnAccept_Click(object sender, EventArgs e)
		{
			Accept();
		}

		public virtual void btnCancel_Click(object sender, EventArgs e)
		{
			Cancel();
		}
	}
}
