using Janus.Windows.UI.Tab;
using Janus.Windows.UI.Dock;
namespace Mitanor.Controls.CommonForms
{
    partial class frmWrapperBase
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Codice generato da Progettazione Windows Form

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
        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.uiTabWrapper = new Janus.Windows.UI.Tab.UITab();
            this.uiTabFirstPage = new Janus.Windows.UI.Tab.UITabPage();
            this.hlpControls = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.uiBackground)).BeginInit();
            this.uiBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiButtonsPanel)).BeginInit();
            this.uiButtonsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiTabWrapper)).BeginInit();
            this.uiTabWrapper.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiBackground
            // 
            this.uiBackground.Controls.Add(this.uiTabWrapper);
            this.uiBackground.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.uiBackground.Size = new System.Drawing.Size(606, 437);
            this.uiBackground.Controls.SetChildIndex(this.uiButtonsPanel, 0);
            this.uiBackground.Controls.SetChildIndex(this.uiTabWrapper, 0);
            // 
            // uiButtonsPanel
            // 
            this.uiButtonsPanel.Size = new System.Drawing.Size(707, 39);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(512, 6);
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new System.Drawing.Point(418, 6);
            // 
            // uiTabWrapper
            // 
            this.uiTabWrapper.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uiTabWrapper.Controls.Add(this.uiTabFirstPage);
            this.uiTabWrapper.Location = new System.Drawing.Point(3, 3);
            this.uiTabWrapper.Name = "uiTabWrapper";
            this.uiTabWrapper.Size = new System.Drawing.Size(599, 395);
            this.uiTabWrapper.TabIndex = 1;
            this.uiTabWrapper.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
            this.uiTabFirstPage});
            this.uiTabWrapper.VisualStyle = Janus.Windows.UI.Tab.TabVisualStyle.Office2007;
            // 
            // uiTabFirstPage
            // 
            this.uiTabFirstPage.Location = new System.Drawing.Point(1, 22);
            this.uiTabFirstPage.Name = "uiTabFirstPage";
            this.uiTabFirstPage.Size = new System.Drawing.Size(597, 372);
            this.uiTabFirstPage.TabIndex = 0;
            this.uiTabFirstPage.Text = "<Common>";
            // 
            // frmWrapperBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(606, 437);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.Name = "frmWrapperBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "<Title>";
            ((System.ComponentModel.ISupportInitialize)(this.uiBackground)).EndInit();
            this.uiBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiButtonsPanel)).EndInit();
            this.uiButtonsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiTabWrapper)).EndInit();
            this.uiTabWrapper.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected Janus.Windows.UI.Tab.UITab uiTabWrapper;
        protected Janus.Windows.UI.Tab.UITabPage uiTabFirstPage;
        protected System.Windows.Forms.HelpProvider hlpControls;
    }
}
