/*
 * Shows a dialog that collects a source folder and file, a target folder and file, and a
 * delete-after-get flag for a file exchange in a scenario. The constructor builds the controls,
 * stores the exchange mode and scenario ID, loads localized texts, then arranges the layout for
 * the mode. Accept runs validation first and calls Accept only when every required field is
 * filled. Callers read the entered values through the public properties.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using Mitanor.Controls.CommonForms;


namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms
{
	/// <summary>
	/// Summary description for frmInsertFileExchange.
	/// </summary>
	public class frmInsertFileExchange : frmBase
	{

		//Declarations

		private FileExchangeMode  exchange;
		/// <summary>
		/// Copied into the ScenarioName of all four edit boxes by InitializeText, so it must be
		/// stored before that call.
		/// </summary>
		private string   scenarioID;
		private Janus.Windows.EditControls.UIGroupBox uiBackground;
		private Janus.Windows.EditControls.UIGroupBox gbxSource;
		private Mitanor.Controls.EditBox.Advanced.SysarelAdvancedEditBox txtSourceFile;
		private Mitanor.Controls.EditBox.Advanced.SysarelAdvancedEditBox txtSourceFolder;
		private Janus.Windows.EditControls.UIGroupBox gbxTarget;
		private Janus.Windows.EditControls.UICheckBox chkDeleteAfterGet;
		private Mitanor.Controls.EditBox.Advanced.SysarelAdvancedEditBox txtTargetFile;
		private Mitanor.Controls.EditBox.Advanced.SysarelAdvancedEditBox txtTargetFolder;
	 
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Required method for Designer support
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInsertFileExchange));
			this.uiBackground = new Janus.Windows.EditControls.UIGroupBox();
			this.gbxTarget = new Janus.Windows.EditControls.UIGroupBox();
			this.txtTargetFile = new Mitanor.Controls.EditBox.Advanced.SysarelAdvancedEditBox();
			this.txtTargetFolder = new Mitanor.Controls.EditBox.Advanced.SysarelAdvancedEditBox();
			this.gbxSource = new Janus.Windows.EditControls.UIGroupBox();
			this.txtSourceFile = new Mitanor.Controls.EditBox.Advanced.SysarelAdvancedEditBox();
			this.txtSourceFolder = new Mitanor.Controls.EditBox.Advanced.SysarelAdvancedEditBox();
			this.chkDeleteAfterGet = new Janus.Windows.EditControls.UICheckBox();
			((System.ComponentModel.ISupportInitialize)(this.uiBackground)).BeginInit();
			this.uiBackground.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gbxTarget)).BeginInit();
			this.gbxTarget.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gbxSource)).BeginInit();
			this.gbxSource.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.HighlightActiveButton = false;
			this.btnCancel.Location = new System.Drawing.Point(364, 327);
			this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
			// 
			// btnAccept
			// 
			this.btnAccept.HighlightActiveButton = false;
			this.btnAccept.Location = new System.Drawing.Point(268, 327);
			this.btnAccept.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
			// 
			// uiBackground
			// 
			this.uiBackground.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.Custom;
			this.uiBackground.Controls.Add(this.gbxTarget);
			this.uiBackground.Controls.Add(this.gbxSource);
			this.uiBackground.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uiBackground.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
			this.uiBackground.Location = new System.Drawing.Point(0, 0);
			this.uiBackground.Name = "uiBackground";
			this.uiBackground.Size = new System.Drawing.Size(456, 360);
			this.uiBackground.TabIndex = 21;
			this.uiBackground.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.OfficeXP;
			// 
			// gbxTarget
			// 
			this.gbxTarget.BackColor = System.Drawing.Color.Transparent;
			this.gbxTarget.Controls.Add(this.txtTargetFile);
			this.gbxTarget.Controls.Add(this.txtTargetFolder);
			this.gbxTarget.Location = new System.Drawing.Point(3, 178);
			this.gbxTarget.Name = "gbxTarget";
			this.gbxTarget.Size = new System.Drawing.Size(449, 142);
			this.gbxTarget.TabIndex = 5;
			this.gbxTarget.Text = "<Target>";
			// 
			// txtTargetFile
			// 
			this.txtTargetFile.BackColor = System.Drawing.Color.Transparent;
			this.txtTargetFile.CommonDialogTitleRessourceKey = null;
			this.txtTargetFile.CommonDialogType = Mitanor.Controls.Buttons.CommonDialogSelection.OpenFile;
			this.txtTargetFile.DetectNewVariables = false;
			this.txtTargetFile.EditBoxBackColor = System.Drawing.SystemColors.Window;
			this.txtTargetFile.FilterDialogRessourceKey = "ScenarioDesigner.Filter.XML";
			this.txtTargetFile.FocusColor = System.Drawing.SystemColors.HotTrack;
            this.txtTargetFile.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtTargetFile.InitialDirectory = null;
			this.txtTargetFile.IntelliSensePadding = new System.Drawing.Point(5, 1);
			this.txtTargetFile.LabelText = "<Target File>";
			this.txtTargetFile.Location = new System.Drawing.Point(6, 77);
			this.txtTargetFile.MaxLength = 32767;
			this.txtTargetFile.Name = "txtTargetFile";
			this.txtTargetFile.ResultText = "";
			this.txtTargetFile.ScenarioName = null;
			this.txtTargetFile.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtTargetFile.SelectedText = "";
			this.txtTargetFile.SelectionLength = 0;
			this.txtTargetFile.SelectionStart = 0;
			this.txtTargetFile.ShowEllipsisButton = false;
			this.txtTargetFile.ShowLabel = true;
			this.txtTargetFile.ShowResolveButton = false;
			this.txtTargetFile.Size = new System.Drawing.Size(415, 52);
			this.txtTargetFile.TabIndex = 1;
			// 
			// txtTargetFolder
			// 
			this.txtTargetFolder.BackColor = System.Drawing.Color.Transparent;
			this.txtTargetFolder.CommonDialogTitleRessourceKey = null;
			this.txtTargetFolder.CommonDialogType = Mitanor.Controls.Buttons.CommonDialogSelection.OpenFile;
			this.txtTargetFolder.DetectNewVariables = false;
			this.txtTargetFolder.EditBoxBackColor = System.Drawing.SystemColors.Window;
			this.txtTargetFolder.FilterDialogRessourceKey = "ScenarioDesigner.Filter.XML";
			this.txtTargetFolder.FocusColor = System.Drawing.SystemColors.HotTrack;
            this.txtTargetFolder.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtTargetFolder.InitialDirectory = null;
			this.txtTargetFolder.IntelliSensePadding = new System.Drawing.Point(5, 1);
			this.txtTargetFolder.LabelText = "<Target Folder>";
			this.txtTargetFolder.Location = new System.Drawing.Point(6, 19);
			this.txtTargetFolder.MaxLength = 32767;
			this.txtTargetFolder.Name = "txtTargetFolder";
			this.txtTargetFolder.ResultText = "";
			this.txtTargetFolder.ScenarioName = null;
			this.txtTargetFolder.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtTargetFolder.SelectedText = "";
			this.txtTargetFolder.SelectionLength = 0;
			this.txtTargetFolder.SelectionStart = 0;
			this.txtTargetFolder.ShowEllipsisButton = false;
			this.txtTargetFolder.ShowLabel = true;
			this.txtTargetFolder.ShowResolveButton = false;
			this.txtTargetFolder.Size = new System.Drawing.Size(415, 52);
			this.txtTargetFolder.TabIndex = 0;
			// 
			// gbxSource
			// 
			this.gbxSource.BackColor = System.Drawing.Color.Transparent;
			this.gbxSource.Controls.Add(this.chkDeleteAfterGet);
			this.gbxSource.Controls.Add(this.txtSourceFile);
			this.gbxSource.Controls.Add(this.txtSourceFolder);
			this.gbxSource.Location = new System.Drawing.Point(3, 0);
			this.gbxSource.Name = "gbxSource";
			this.gbxSource.Size = new System.Drawing.Size(449, 172);
			this.gbxSource.TabIndex = 4;
			this.gbxSource.Text = "<Source>";
			// 
			// txtSourceFile
			// 
			this.txtSourceFile.BackColor = System.Drawing.Color.Transparent;
			this.txtSourceFile.CommonDialogTitleRessourceKey = null;
			this.txtSourceFile.CommonDialogType = Mitanor.Controls.Buttons.CommonDialogSelection.OpenFile;
			this.txtSourceFile.DetectNewVariables = false;
			this.txtSourceFile.EditBoxBackColor = System.Drawing.SystemColors.Window;
			this.txtSourceFile.FilterDialogRessourceKey = "ScenarioDesigner.Filter.XML";
			this.txtSourceFile.FocusColor = System.Drawing.SystemColors.HotTrack;
            this.txtSourceFile.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtSourceFile.InitialDirectory = null;
			this.txtSourceFile.IntelliSensePadding = new System.Drawing.Point(5, 1);
			this.txtSourceFile.LabelText = "<Source File>";
			this.txtSourceFile.Location = new System.Drawing.Point(6, 77);
			this.txtSourceFile.MaxLength = 32767;
			this.txtSourceFile.Name = "txtSourceFile";
			this.txtSourceFile.ResultText = "";
			this.txtSourceFile.ScenarioName = null;
			this.txtSourceFile.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtSourceFile.SelectedText = "";
			this.txtSourceFile.SelectionLength = 0;
			this.txtSourceFile.SelectionStart = 0;
			this.txtSourceFile.ShowEllipsisButton = false;
			this.txtSourceFile.ShowLabel = true;
			this.txtSourceFile.ShowResolveButton = false;
			this.txtSourceFile.Size = new System.Drawing.Size(415, 52);
			this.txtSourceFile.TabIndex = 1;
			// 
			// txtSourceFolder
			// 
			this.txtSourceFolder.BackColor = System.Drawing.Color.Transparent;
			this.txtSourceFolder.CommonDialogTitleRessourceKey = null;
			this.txtSourceFolder.CommonDialogType = Mitanor.Controls.Buttons.CommonDialogSelection.SelectDirectory;
			this.txtSourceFolder.DetectNewVariables = false;
			this.txtSourceFolder.EditBoxBackColor = System.Drawing.SystemColors.Window;
			this.txtSourceFolder.FilterDialogRessourceKey = "ScenarioDesigner.Filter.XML";
			this.txtSourceFolder.FocusColor = System.Drawing.SystemColors.HotTrack;
            this.txtSourceFolder.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtSourceFolder.InitialDirectory = null;
			this.txtSourceFolder.IntelliSensePadding = new System.Drawing.Point(5, 1);
			this.txtSourceFolder.LabelText = "<Source Folder>";
			this.txtSourceFolder.Location = new System.Drawing.Point(6, 19);
			this.txtSourceFolder.MaxLength = 32767;
			this.txtSourceFolder.Name = "txtSourceFolder";
			this.txtSourceFolder.ResultText = "";
			this.txtSourceFolder.ScenarioName = null;
			this.txtSourceFolder.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtSourceFolder.SelectedText = "";
			this.txtSourceFolder.SelectionLength = 0;
			this.txtSourceFolder.SelectionStart = 0;
			this.txtSourceFolder.ShowLabel = true;
			this.txtSourceFolder.ShowResolveButton = false;
			this.txtSourceFolder.Size = new System.Drawing.Size(437, 52);
			this.txtSourceFolder.TabIndex = 0;
			// 
			// chkDeleteAfterGet
			// 
			this.chkDeleteAfterGet.AutoSize = true;
			this.chkDeleteAfterGet.Location = new System.Drawing.Point(6, 142);
			this.chkDeleteAfterGet.Name = "chkDeleteAfterGet";
			this.chkDeleteAfterGet.Size = new System.Drawing.Size(415, 15);
			this.chkDeleteAfterGet.TabIndex = 2;
			this.chkDeleteAfterGet.Text = "<Delete After Get>";
			this.chkDeleteAfterGet.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
			// 
			// frmInsertFileExchange
			// 
			this.ClientSize = new System.Drawing.Size(456, 360);
			this.Controls.Add(this.uiBackground);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmInsertFileExchange";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "<Insert File Exchange>";
			this.Controls.SetChildIndex(this.uiBackground, 0);
			this.Controls.SetChildIndex(this.btnAccept, 0);
			this.Controls.SetChildIndex(this.btnCancel, 0);
			((System.ComponentModel.ISupportInitialize)(this.uiBackground)).EndInit();
			this.uiBackground.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gbxTarget)).EndInit();
			this.gbxTarget.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gbxSource)).EndInit();
			this.gbxSource.ResumeLayout(false);
			this.gbxSource.PerformLayout();
			this.ResumeLayout(false);

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose, while the base form is
			// always disposed.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public frmInsertFileExchange(FileExchangeMode exchange, string scenarioID)
		{
			//Required for Windows Form Designer support
			InitializeComponent();

			//Save exchange mode
			this.exchange = exchange;
			//Save scenario ID
			this.scenarioID = scenarioID;
      
			//Initialize text and hint
			InitializeText();
      
			//Toggle exchange mode
			ToggleToFileExchange();


		}
		#endregion
		#region Overloaded methods
		/// <summary>
		/// Overloaded Accept Button Click method
		/// </summary>
		public override void btnAccept_Click(object sender, System.EventArgs e)
		{
			//Check fields
			if (CheckFields())
				Accept();

		}

		#endregion

		#region Private methods
		/// <summary>
		/// CheckFields
		/// </summary>
		private bool  CheckFields()
		{
			// The checks run in the order the group boxes appear on screen, so the first warning
			// names the topmost empty field. Get moves the target box to the top, so target is
			// checked first; Put and any other mode check source first. Checking stops at the
			// first failure, so only one warning shows per click.
			bool result = false;
			switch (this.exchange)
			{
				case FileExchangeMode.Get:
					result = CheckTargetFields();
					if (result)
						result = CheckSourceFields();
					break;
				case  FileExchangeMode.Put:
				default:
					result = CheckSourceFields();
					if (result)
						result = CheckTargetFields();
					break;
			}
			return result;
		}
    
		/// <summary>
		/// CheckSourceFields
		/// </summary>
		private bool  CheckSourceFields()
		{

			// Trimming makes a field holding only spaces count as empty. The warning puts the
			// field's localized label into the RequiredField format and then moves focus to that
			// field.
			if (this.txtSourceFolder.Text.Trim() == string.Empty)
			{
				string strMessage = string.Format(this.resMgr.GetRessource("ScenarioDesigner.Warning.RequiredField"), 
					this.txtSourceFolder.LabelText);
				MessageBox.Show(strMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				txtSourceFolder.Focus();
				return false;
			}

			if (this.txtSourceFile.Text.Trim() == string.Empty)
			{
				string strMessage = string.Format(this.resMgr.GetRessource("ScenarioDesigner.Warning.RequiredField"), 
					this.txtSourceFile.LabelText);
				MessageBox.Show(strMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				txtSourceFile.Focus();
				return false;
			}

			return true;
		}
		/// <summary>
		/// CheckTargetFields
		/// </summary>
		private bool  CheckTargetFields()
		{
			// The target fields are checked in the same way as the source fields: folder first,
			// then file.
			if (this.txtTargetFolder.Text.Trim() == string.Empty)
			{
				string strMessage = string.Format(this.resMgr.GetRessource("ScenarioDesigner.Warning.RequiredField"), 
					this.txtTargetFolder.LabelText);
				MessageBox.Show(strMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				txtTargetFolder.Focus();
				return false;
			}
			if (this.txtTargetFile.Text.Trim() == string.Empty)
			{
				string strMessage = string.Format(this.resMgr.GetRessource("ScenarioDesigner.Warning.RequiredField"), 
					this.txtTargetFile.LabelText);
				MessageBox.Show(strMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				txtTargetFile.Focus();
				return false;
			}

			return true;
		}
		#endregion

		#region Member Declarations
		/// <summary>
		/// These properties read and write ResultText on the edit boxes, whereas validation reads
		/// their Text property.
		/// </summary>
		public string TargetFolder
		{
			get{return this.txtTargetFolder.ResultText;}
			set{this.txtTargetFolder.ResultText = value;}
		}
		public string TargetFile
		{
			get{return this.txtTargetFile.ResultText;}
			set{this.txtTargetFile.ResultText = value;}
		}
		public string SourceFolder
		{
			get{return this.txtSourceFolder.ResultText;}
			set{this.txtSourceFolder.ResultText = value;}
		}
		public string SourceFile
		{
			get{return this.txtSourceFile.ResultText;}
			set{this.txtSourceFile.ResultText = value;}
		}
		/// <summary>
		/// DeleteAfterGet reports the checkbox state even in Put mode, where the checkbox is
		/// hidden.
		/// </summary>
		public bool DeleteAfterGet
		{
			get{return this.chkDeleteAfterGet.Checked;}
			set{this.chkDeleteAfterGet.Checked = value;}
		}
		#endregion

		#region Private methods
    /// <summary>
    /// Initialize Text
    /// </summary>
    private void  InitializeText()
    {
      // The placeholder designer texts such as "<Source>" are replaced with resource strings. This
      // must run after InitializeComponent has created the controls.
      this.gbxSource.Text = this.resMgr.GetRessource("ScenarioDesigner.FileExchange.Source");
      this.gbxTarget.Text = this.resMgr.GetRessource("ScenarioDesigner.FileExchange.Target");
      //Labels
      this.txtSourceFile.LabelText = this.resMgr.GetRessource("ScenarioDesigner.FileExchange.SourceFile");
      this.txtSourceFolder.LabelText = this.resMgr.GetRessource("ScenarioDesigner.FileExchange.SourceFolder");
      this.txtTargetFile.LabelText = this.resMgr.GetRessource("ScenarioDesigner.FileExchange.TargetFile");
      this.txtTargetFolder.LabelText = this.resMgr.GetRessource("ScenarioDesigner.FileExchange.TargetFolder");
      
      //Initial directory
      this.txtSourceFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
      // All four boxes share the user's Personal folder as their initial directory, copied from
      // the first box.
      this.txtSourceFolder.InitialDirectory = this.txtSourceFile.InitialDirectory;
      this.txtTargetFile.InitialDirectory = this.txtSourceFile.InitialDirectory;
      this.txtTargetFolder.InitialDirectory = this.txtSourceFile.InitialDirectory;
      //ScenarioID
      this.txtSourceFile.ScenarioName = this.scenarioID;
      this.txtSourceFolder.ScenarioName = this.txtSourceFile.ScenarioName;
      this.txtTargetFile.ScenarioName = this.txtSourceFile.ScenarioName;
      this.txtTargetFolder.ScenarioName = this.txtSourceFile.ScenarioName;
      //Check
      this.chkDeleteAfterGet.Text = this.resMgr.GetRessource("ScenarioDesigner.FileExchange.DeleteAfterGet");
    }

		/// <summary>
		/// ToggleToFileExchange
		/// </summary>
		private void ToggleToFileExchange()
		{
			// Put keeps the designer layout, with source on top and target below, and hides the
			// delete checkbox because it only applies to Get.
			switch (this.exchange)
			{
				case  FileExchangeMode.Put:
					this.Text = this.resMgr.GetRessource("ScenarioDesigner.FileExchange.PutFile");
					this.chkDeleteAfterGet.Visible = false;
					this.ActiveControl = this.txtSourceFolder;
					break;
				case  FileExchangeMode.Get:
				default:
					this.Text = this.resMgr.GetRessource("ScenarioDesigner.FileExchange.GetFile");
					//Switch frame locations
					Point pointLocation = this.gbxSource.Location;
					// Get and any unknown mode swap the boxes. Target takes source's old spot at
					// (3, 0), and source goes below it at Y = 0 + 142 + 6 = 148. Source's height
					// is 172, so its bottom ends at 320, the same bottom the target box had in the
					// designer (178 + 142).
					this.gbxTarget.Location = new Point(pointLocation.X, pointLocation.Y);
					this.gbxSource.Location = new Point(pointLocation.X, pointLocation.Y + this.gbxTarget.Height + 6);
					// The tab indices are swapped so that tab order follows the new top-to-bottom
					// layout.
					this.gbxTarget.TabIndex = 0;
					this.gbxSource.TabIndex = 1;
					// Initial focus goes to the first field of whichever box is on top, matching
					// the order CheckFields validates in.
					this.ActiveControl = this.txtTargetFolder;
          break;
			}
		}

		#endregion

	}
}
