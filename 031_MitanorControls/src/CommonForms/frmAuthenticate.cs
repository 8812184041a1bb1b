/*
 * A login dialog built on frmSplashBase collects a user name and password. The user name comes
 * from a combo box that LoadAllUsers can fill from the users list. InitializeText loads localized
 * captions after the base text. OK stores the trimmed entries and closes with DialogResult.OK, and
 * Cancel clears them and closes with Cancel. Callers read Login and Password after the dialog
 * closes. IsCapsLockOn queries the Win32 GetKeyState function directly.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Janus.Windows.UI;
using Janus.Windows.EditControls;
 
namespace Mitanor.Controls.CommonForms
{
	/// <summary>
	/// Summary description for frmAuthenticate.
	/// </summary>
	public class frmAuthenticate : frmSplashBase
	{
		[DllImport("user32.dll", SetLastError = false)]
		static extern short GetKeyState(int nVirtKey);
		/// <summary>
		/// This method indicates if the CapsLock key is currently on
		/// </summary>
		/// <returns>Returns <I>True</I> if the CapsLock key is currently on.
		/// Otherwise <I>False</I> is returned</returns>
		public bool IsCapsLockOn()
		{
			// Passed unchanged to GetKeyState.
			const int iVK = 0x14;
			const int idGetKeyStateDown = 1;
			const int idGetKeyStateOn = -127;
			short iKeyStatus = 0;

			// Retrieve the current key status
			iKeyStatus = GetKeyState(iVK);
			// The status is compared against two exact values rather than masked, so any other
			// status returned counts as off.
			return (iKeyStatus == idGetKeyStateDown || iKeyStatus == idGetKeyStateOn);
		}
		
		#region Ctor's and Init
		
		/// <summary>
		/// Public constructor
		/// </summary>
		public frmAuthenticate()
		{
			//
			// Required for the Windows Form Designer support
			//
			
			InitializeComponent();
		}
		
		
		protected override void InitializeText()
		{
			base.InitializeText ();
			// Runs after base.InitializeText so these localized strings replace the placeholder
			// texts such as "<Ok>" set by the designer.
			this.btnOk.Text = this.resMgr.GetRessource("Controls.ExceptionBox.Accept"); 
			this.btnCancel.Text = this.resMgr.GetRessource("ScenarioDesigner.Buttons.Cancel"); 
			this.lblLogin.Text = this.resMgr.GetRessource("ScenarioDesigner.Info.Login"); 
			this.lblPassword.Text = this.resMgr.GetRessource("ScenarioDesigner.Info.Password"); 
		}

		#endregion Ctor's and Init
		
		#region Designer 
		protected Janus.Windows.EditControls.UIGroupBox gbxLogin;
		protected Janus.Windows.EditControls.UIComboBox cbLogin;
		protected System.Windows.Forms.Label lblPassword;
		protected System.Windows.Forms.Label lblLogin;
		protected Janus.Windows.GridEX.EditControls.EditBox txtPassword;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Both stay null until OK or Cancel is clicked; Cancel sets them to empty strings.
		/// </summary>
		string selectedLogin;
		string selectedPassword;
		#endregion Designer

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Properties
		public string Login
		{
			get
			{
				return this.selectedLogin;
			}
		}

		public string Password
		{
			get
			{
				return this.selectedPassword;
			}
		}

		#endregion Properties

		#region Click, Use Default
		/// <summary>
		/// Code that occurs when the Ok button is clicked
		/// </summary>
		protected virtual void btnOk_Click(object sender, System.EventArgs e)
		{
			// A blank or whitespace-only login keeps the dialog open and returns focus to the
			// combo box; an empty password is accepted.
			if (this.cbLogin.Text.Trim() == string.Empty)
			{
				this.cbLogin.Focus();
				return;
			}
			this.selectedLogin = this.cbLogin.Text.Trim();
			// The password is trimmed too, so leading or trailing spaces typed in it are dropped.
			this.selectedPassword = this.txtPassword.Text.Trim();
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		#endregion Click, Use Default

		#region Load, Shown
		/// <summary>
		/// Fills the login list with the known users
		/// </summary>
		protected virtual void LoadAllUsers()
		{
			// Does nothing when users is null. Each item shows the object's ToString text, keeps
			// the object itself as its value and uses image 0 of ilUsers.
			if (this.users != null)
			{
				UIComboBoxItemCollection items = this.cbLogin.Items;
				for (int i = 0 ; i < this.users.Count ; i++)
				{
					items.Add(new UIComboBoxItem(this.users[i].ToString(), this.users[i], 0));
				}
			}
		}

		#endregion Load, Shown

		#region User's declaration
		protected Janus.Windows.EditControls.UIButton btnCancel;
		protected Janus.Windows.EditControls.UIButton btnOk;
		protected System.Windows.Forms.ImageList ilUsers;
		protected System.Collections.ArrayList users;

		protected System.Windows.Forms.ToolTip toolTipCapsLock;
		protected System.Windows.Forms.ImageList ilInfoBallon;

		#endregion User's declaration

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAuthenticate));
			this.gbxLogin = new Janus.Windows.EditControls.UIGroupBox();
			this.cbLogin = new Janus.Windows.EditControls.UIComboBox();
			this.ilUsers = new System.Windows.Forms.ImageList(this.components);
			this.lblPassword = new System.Windows.Forms.Label();
			this.lblLogin = new System.Windows.Forms.Label();
			this.txtPassword = new Janus.Windows.GridEX.EditControls.EditBox();
			this.btnCancel = new Janus.Windows.EditControls.UIButton();
			this.btnOk = new Janus.Windows.EditControls.UIButton();
			this.ilInfoBallon = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.picMitanor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gbxLogin)).BeginInit();
			this.gbxLogin.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblProduct
			// 
			this.lblProduct.Size = new System.Drawing.Size(284, 31);
			this.lblProduct.Text = "CALLENIA Scenario Designer";
			// 
			// lblVersion
			// 
			this.lblVersion.Size = new System.Drawing.Size(130, 13);
			this.lblVersion.Text = "ALPHA v8.0.50727.42";
			// 
			// lblEdition
			// 
			this.lblEdition.Size = new System.Drawing.Size(118, 13);
			this.lblEdition.Text = "Professional Edition";
			// 
			// gbxLogin
			// 
			this.gbxLogin.BackColor = System.Drawing.Color.White;
			this.gbxLogin.Controls.Add(this.cbLogin);
			this.gbxLogin.Controls.Add(this.lblPassword);
			this.gbxLogin.Controls.Add(this.lblLogin);
			this.gbxLogin.Controls.Add(this.txtPassword);
			this.gbxLogin.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
			this.gbxLogin.Location = new System.Drawing.Point(152, 180);
			this.gbxLogin.Name = "gbxLogin";
			this.gbxLogin.Size = new System.Drawing.Size(320, 80);
			this.gbxLogin.TabIndex = 15;
			// 
			// cbLogin
			// 
			this.cbLogin.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
				| AnchorStyles.Right)));
			this.cbLogin.ImageList = this.ilUsers;
			this.cbLogin.Location = new System.Drawing.Point(104, 8);
			this.cbLogin.Name = "cbLogin";
			this.cbLogin.Size = new System.Drawing.Size(210, 22);
			this.cbLogin.TabIndex = 4;
			this.cbLogin.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// ilUsers
			// 
			this.ilUsers.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilUsers.ImageStream")));
			this.ilUsers.TransparentColor = System.Drawing.Color.Transparent;
			this.ilUsers.Images.SetKeyName(0, "");
			// 
			// lblPassword
			// 
			this.lblPassword.AutoSize = true;
			this.lblPassword.Location = new System.Drawing.Point(8, 34);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(79, 13);
			this.lblPassword.TabIndex = 3;
			this.lblPassword.Text = "<Password>";
			this.lblPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblLogin
			// 
			this.lblLogin.AutoSize = true;
			this.lblLogin.Location = new System.Drawing.Point(8, 10);
			this.lblLogin.Name = "lblLogin";
			this.lblLogin.Size = new System.Drawing.Size(55, 13);
			this.lblLogin.TabIndex = 2;
			this.lblLogin.Text = "<Login>";
			this.lblLogin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtPassword
			// 
			this.txtPassword.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
				| AnchorStyles.Right)));
			this.txtPassword.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtPassword.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtPassword.Location = new System.Drawing.Point(104, 34);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(210, 21);
			this.txtPassword.TabIndex = 1;
			this.txtPassword.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			this.txtPassword.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatBorderColor = System.Drawing.Color.Black;
			this.btnCancel.HighlightActiveButton = false;
			this.btnCancel.Location = new System.Drawing.Point(368, 268);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(104, 24);
			this.btnCancel.StateStyles.FormatStyle.BackColor = System.Drawing.Color.White;
			this.btnCancel.StateStyles.HotFormatStyle.FontBold = Janus.Windows.UI.TriState.True;
			this.btnCancel.TabIndex = 17;
			this.btnCancel.Text = "<Cancel>";
			this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
			this.btnOk.FlatBorderColor = System.Drawing.Color.Black;
			this.btnOk.HighlightActiveButton = false;
			this.btnOk.Location = new System.Drawing.Point(256, 268);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(104, 24);
			this.btnOk.StateStyles.FormatStyle.BackColor = System.Drawing.Color.White;
			this.btnOk.StateStyles.HotFormatStyle.FontBold = Janus.Windows.UI.TriState.True;
			this.btnOk.TabIndex = 16;
			this.btnOk.Text = "<Ok>";
			this.btnOk.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.btnOk.Click += new EventHandler(this.btnOk_Click);
			// 
			// ilInfoBallon
			// 
			this.ilInfoBallon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilInfoBallon.ImageStream")));
			this.ilInfoBallon.TransparentColor = System.Drawing.Color.Transparent;
			this.ilInfoBallon.Images.SetKeyName(0, "");
			this.ilInfoBallon.Images.SetKeyName(1, "");
			this.ilInfoBallon.Images.SetKeyName(2, "");
			// 
			// frmAuthenticate
			// 
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(474, 294);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.gbxLogin);
			this.Name = "frmAuthenticate";
			this.Controls.SetChildIndex(this.picMitanor, 0);
			this.Controls.SetChildIndex(this.lblProduct, 0);
			this.Controls.SetChildIndex(this.lblVersion, 0);
			this.Controls.SetChildIndex(this.lblEdition, 0);
			this.Controls.SetChildIndex(this.gbxLogin, 0);
			this.Controls.SetChildIndex(this.btnOk, 0);
			this.Controls.SetChildIndex(this.btnCancel, 0);
			((System.ComponentModel.ISupportInitialize)(this.picMitanor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gbxLogin)).EndInit();
			this.gbxLogin.ResumeLayout(false);
			this.gbxLogin.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		protected virtual void btnCancel_Click(object sender, EventArgs e)
		{
			// Also clears the stored values, so Login and Password read as empty after a cancel
			// even if OK was clicked before.
			this.DialogResult = DialogResult.Cancel;
			this.selectedLogin = string.Empty;
			this.selectedPassword = string.Empty;
			this.Close();
		}

		#endregion Windows Form Designer generated code
	}
}
