/*
 * Asks the user for a new name, with the title chosen by the RenameFormMode passed to the
 * constructor. The caller assigns ResultName after construction, which fills both the edit box and
 * the old-name label, and reads ResultName back after the dialog ends. Accepting ignores an empty
 * box and rejects names with forbidden characters. Otherwise it hands over to the inherited
 * Accept.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Mitanor.MelnoRen.ToolBox;
using Mitanor.Controls.CommonForms;

namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms
{
    public class frmRename : frmBase
    {
        #region Private Members

        private RenameFormMode renameMode;
        private System.ComponentModel.IContainer components;
        private Janus.Windows.EditControls.UIGroupBox uiBackground;
        private System.Windows.Forms.Label lblIn;
        private System.Windows.Forms.Label lblOldName;
        private System.Windows.Forms.Label lblRename;
        private Janus.Windows.GridEX.EditControls.EditBox txtNewName;

        #endregion

        #region Properties

        public string ResultName
        {
            // Returns the raw text without trimming, so leading or trailing spaces reach the
            // caller.
            get { return this.txtNewName.Text; }
            set
            {
                this.txtNewName.Text = value;
                // Only this setter writes the old-name label, so the label keeps the initial value
                // while the user edits the box.
                this.lblOldName.Text = value;
            }
        }

        #endregion

        #region Constructor

        public frmRename(RenameFormMode mode)
        {
            InitializeComponent();
            this.Text = string.Empty;
            this.renameMode = mode;
            // Clears the box, so ResultName has to be set after the constructor to prefill it.
            this.txtNewName.Text = string.Empty;
            InitializeText();
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.uiBackground = new Janus.Windows.EditControls.UIGroupBox();
            this.lblIn = new System.Windows.Forms.Label();
            this.lblOldName = new System.Windows.Forms.Label();
            this.lblRename = new System.Windows.Forms.Label();
            this.txtNewName = new Janus.Windows.GridEX.EditControls.EditBox();
            ((System.ComponentModel.ISupportInitialize)(this.uiBackground)).BeginInit();
            this.uiBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(285, 90);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new System.Drawing.Point(190, 90);
            // 
            // uiBackground
            // 
            this.uiBackground.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.VerticalGradient;
            this.uiBackground.Controls.Add(this.lblIn);
            this.uiBackground.Controls.Add(this.lblOldName);
            this.uiBackground.Controls.Add(this.lblRename);
            this.uiBackground.Controls.Add(this.txtNewName);
            this.uiBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiBackground.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
            this.uiBackground.Location = new System.Drawing.Point(0, 0);
            this.uiBackground.Name = "uiBackground";
            this.uiBackground.Size = new System.Drawing.Size(380, 125);
            this.uiBackground.TabIndex = 25;
            this.uiBackground.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.OfficeXP;
            // 
            // lblIn
            // 
            this.lblIn.AutoSize = true;
            this.lblIn.BackColor = System.Drawing.Color.Transparent;
            this.lblIn.Location = new System.Drawing.Point(7, 63);
            this.lblIn.Name = "lblIn";
            this.lblIn.Size = new System.Drawing.Size(48, 13);
            this.lblIn.TabIndex = 28;
            this.lblIn.Text = "<En :>";
            // 
            // lblOldName
            // 
            this.lblOldName.AutoSize = true;
            this.lblOldName.BackColor = System.Drawing.Color.Transparent;
            this.lblOldName.Location = new System.Drawing.Point(17, 27);
            this.lblOldName.Name = "lblOldName";
            this.lblOldName.Size = new System.Drawing.Size(81, 13);
            this.lblOldName.TabIndex = 27;
            this.lblOldName.Text = "<Old Name>";
            // 
            // lblRename
            // 
            this.lblRename.AutoSize = true;
            this.lblRename.BackColor = System.Drawing.Color.Transparent;
            this.lblRename.Location = new System.Drawing.Point(7, 5);
            this.lblRename.Name = "lblRename";
            this.lblRename.Size = new System.Drawing.Size(97, 13);
            this.lblRename.TabIndex = 26;
            this.lblRename.Text = "<Renommer :>";
            // 
            // txtNewName
            // 
            this.txtNewName.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.txtNewName.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.txtNewName.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.txtNewName.Location = new System.Drawing.Point(69, 61);
            this.txtNewName.Name = "txtNewName";
            this.txtNewName.Size = new System.Drawing.Size(304, 21);
            this.txtNewName.TabIndex = 0;
            this.txtNewName.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            // 
            // frmRename
            // 
            this.ClientSize = new System.Drawing.Size(380, 125);
            this.Controls.Add(this.uiBackground);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "frmRename";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmRename_Load);
            this.Controls.SetChildIndex(this.uiBackground, 0);
            this.Controls.SetChildIndex(this.btnAccept, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.uiBackground)).EndInit();
            this.uiBackground.ResumeLayout(false);
            this.uiBackground.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Methods

        private void InitializeText()
        {
            // The title key is built from the enum member's name: a mode named X reads
            // "ScenarioDesigner.Info.X", so each mode needs a matching resource entry.
            Text = resMgr.GetRessource("ScenarioDesigner.Info." + this.renameMode.ToString());
            lblRename.Text = resMgr.GetRessource("ScenarioDesigner.Info.Rename");
            lblIn.Text = resMgr.GetRessource("ScenarioDesigner.Info.Into");
        }

        protected override void Dispose(bool disposing) 
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Events

        public override void btnAccept_Click(object sender, EventArgs e)
        {
            // An empty box makes the click do nothing, with no message. A name of only spaces is
            // not empty and goes on to the character check.
            if (this.txtNewName.Text == string.Empty)
            {
                return;
            }
            if (RegExpTools.HasForbiddenCharacters(ExpressionValidation.Name, this.txtNewName.Text))
            {
                // The character list in the message is display text only. The check itself uses
                // ExpressionValidation.Name.
                MessageBox.Show(string.Format(resMgr.GetRessource("Common.Messages.HasForbiddenCharacters"), "[<>\\?!,;|'\"&%:{}~\\[\\]@\\.\\/]"), System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtNewName.Focus();
                return;
            }
            // Reached only when the name is non-empty and passes the check against
            // ExpressionValidation.Name.
            Accept();
        }

        public override void btnCancel_Click(object sender, EventArgs e)
        {
            Cancel();
        }

        #endregion

        private void frmRename_Load(object sender, EventArgs e)
        {
            // Focus starts in the name box so the user can type at once.
            this.ActiveControl = txtNewName;
        }

        private void txtNewName_TextChanged(object sender, EventArgs e)
        {
            this.btnAccept.Enabled = txtNewName.Text != string.Empty;
        }

    }
}
