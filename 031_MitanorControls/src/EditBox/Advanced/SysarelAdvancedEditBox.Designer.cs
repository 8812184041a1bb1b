using System.Drawing;
using System.Windows.Forms;

namespace Mitanor.Controls.EditBox.Advanced
{
    partial class SysarelAdvancedEditBox
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ImageList ilVariableImages;
        private System.Windows.Forms.Panel panelButton;
        private Mitanor.Controls.Buttons.SysarelEllipsisButton btnChoose;
        private Janus.Windows.EditControls.UIButton btnResolve;
        private Janus.Windows.GridEX.EditControls.EditBox txtResultPath;
        private Label lblTitle;

        #region Composants crées par le concepteur

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Mitanor.Controls.EditBox.Advanced.SysarelAdvancedEditBox));
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnChoose = new Mitanor.Controls.Buttons.SysarelEllipsisButton();
            this.panelButton = new System.Windows.Forms.Panel();
            this.btnResolve = new Janus.Windows.EditControls.UIButton();
            this.ilVariableImages = new System.Windows.Forms.ImageList(this.components);
            this.txtResultPath = new Janus.Windows.GridEX.EditControls.EditBox();
            this.panelButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(444, 18);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "<Label Text>";
            // 
            // btnChoose
            // 
            this.btnChoose.CommonDialogMultiselect = false;
            this.btnChoose.CommonDialogTitleRessourceKey = null;
            this.btnChoose.CommonDialogType = Mitanor.Controls.Buttons.CommonDialogSelection.OpenFile;
            this.btnChoose.FilterDialogRessourceKey = "ScenarioDesigner.Filter.XML";
            this.btnChoose.HighlightActiveButton = false;
            this.btnChoose.InitialDirectory = null;
            this.btnChoose.Location = new System.Drawing.Point(1, 0);
            this.btnChoose.Name = "btnChoose";
            this.btnChoose.ShowFocusRectangle = false;
            this.btnChoose.ShowOnlyFileName = false;
            this.btnChoose.Size = new System.Drawing.Size(20, 20);
            this.btnChoose.TabIndex = 1;
            this.btnChoose.TabStop = false;
            this.btnChoose.SelectedNamesChanged += new Mitanor.Controls.Buttons.SelectedNamesChanged(this.btnChoose_SelectedNamesChanged);
            // 
            // panelButton
            // 
            this.panelButton.Controls.Add(this.btnResolve);
            this.panelButton.Controls.Add(this.btnChoose);
            this.panelButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButton.Location = new System.Drawing.Point(400, 18);
            this.panelButton.Name = "panelButton";
            this.panelButton.Size = new System.Drawing.Size(44, 22);
            this.panelButton.TabIndex = 0;
            // 
            // btnResolve
            // 
            this.btnResolve.HighlightActiveButton = false;
            this.btnResolve.ImageIndex = 4;
            this.btnResolve.ImageList = this.ilVariableImages;
            this.btnResolve.Location = new System.Drawing.Point(23, 0);
            this.btnResolve.Name = "btnResolve";
            this.btnResolve.Size = new System.Drawing.Size(20, 20);
            this.btnResolve.TabIndex = 2;
            this.btnResolve.TabStop = false;
            this.btnResolve.Click += new System.EventHandler(this.btnResolve_Click);
            // 
            // ilVariableImages
            // 
            this.ilVariableImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilVariableImages.ImageStream")));
            this.ilVariableImages.TransparentColor = System.Drawing.Color.Transparent;
            this.ilVariableImages.Images.SetKeyName(0, "");
            this.ilVariableImages.Images.SetKeyName(1, "");
            this.ilVariableImages.Images.SetKeyName(2, "");
            this.ilVariableImages.Images.SetKeyName(3, "");
            this.ilVariableImages.Images.SetKeyName(4, "");
            // 
            // txtResultPath
            // 
            this.txtResultPath.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.txtResultPath.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.txtResultPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtResultPath.Location = new System.Drawing.Point(0, 18);
            this.txtResultPath.Multiline = true;
            this.txtResultPath.Name = "txtResultPath";
            this.txtResultPath.Size = new System.Drawing.Size(400, 21);
            this.txtResultPath.TabIndex = 0;
            this.txtResultPath.Text = "<txtResultPath>";
            this.txtResultPath.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txtResultPath.Enter += new System.EventHandler(this.txtResultPath_Enter);
            this.txtResultPath.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtResultPath_KeyPress);
            this.txtResultPath.Leave += new System.EventHandler(this.txtResultPath_Leave);
            this.txtResultPath.TextChanged += new System.EventHandler(this.txtResultPath_TextChanged);
            this.txtResultPath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtResultPath_KeyDown);
            // 
            // SysarelAdvancedEditBox
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.txtResultPath);
            this.Controls.Add(this.panelButton);
            this.Controls.Add(this.lblTitle);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SysarelAdvancedEditBox";
            this.Size = new System.Drawing.Size(444, 40);
            this.Resize += new System.EventHandler(this.SysarelAdvancedEditBox_Resize);
            this.panelButton.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
