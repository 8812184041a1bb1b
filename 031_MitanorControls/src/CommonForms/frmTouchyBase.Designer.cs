using Janus.Windows.EditControls;
using Janus.Windows.UI.Dock;
namespace Mitanor.Controls.CommonForms
{
    partial class frmTouchyBase
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.uiBackground = new Janus.Windows.EditControls.UIGroupBox();
            this.uiButtonsPanel = new Janus.Windows.EditControls.UIGroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.uiBackground)).BeginInit();
            this.uiBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiButtonsPanel)).BeginInit();
            this.uiButtonsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancel.Location = new System.Drawing.Point(413, 6);
            // 
            // btnAccept
            // 
            this.btnAccept.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAccept.Location = new System.Drawing.Point(319, 6);
            // 
            // uiBackground
            // 
            this.uiBackground.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.Panel;
            this.uiBackground.Controls.Add(this.uiButtonsPanel);
            this.uiBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiBackground.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
            this.uiBackground.Location = new System.Drawing.Point(0, 0);
            this.uiBackground.Name = "uiBackground";
            this.uiBackground.Size = new System.Drawing.Size(505, 437);
            this.uiBackground.TabIndex = 21;
            this.uiBackground.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
            // 
            // uiButtonsPanel
            // 
            this.uiButtonsPanel.BackColor = System.Drawing.Color.Transparent;
            this.uiButtonsPanel.Controls.Add(this.btnCancel);
            this.uiButtonsPanel.Controls.Add(this.btnAccept);
            this.uiButtonsPanel.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
            this.uiButtonsPanel.Location = new System.Drawing.Point(0, 398);
            this.uiButtonsPanel.Name = "uiButtonsPanel";
            this.uiButtonsPanel.Size = new System.Drawing.Size(505, 39);
            this.uiButtonsPanel.TabIndex = 0;
            this.uiButtonsPanel.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
            // 
            // frmTouchyBase
            // 
            this.ClientSize = new System.Drawing.Size(505, 437);
            this.Controls.Add(this.uiBackground);
            this.AcceptButton = this.btnAccept;
            this.CancelButton = this.btnCancel;
            this.Name = "frmTouchyBase";
            ((System.ComponentModel.ISupportInitialize)(this.uiBackground)).EndInit();
            this.uiBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiButtonsPanel)).EndInit();
            this.uiButtonsPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        protected Janus.Windows.EditControls.UIGroupBox uiBackground;
        protected Janus.Windows.EditControls.UIGroupBox uiButtonsPanel;
    }
}
