namespace Mitanor.Wrappers.Design
{
    partial class frmTaskTimer
    {
        private void InitializeComponent()
        {
            this.tbDelay = new Mitanor.Controls.EditBox.Timeout.PaseoTimeoutBox();
            this.uiTabFirstPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbDelay
            // 
            this.tbDelay.Location = new System.Drawing.Point(12, 12);
            this.tbDelay.Minimum = 1;
            this.tbDelay.Name = "tbDelay";
            this.tbDelay.Size = new System.Drawing.Size(300, 72);
            this.tbDelay.TabIndex = 0;
            this.tbDelay.Value = 1;
            // 
            // uiTabFirstPage
            // 
            this.uiTabFirstPage.Controls.Add(this.tbDelay);
            // 
            // frmTaskTimer
            // 
            this.Name = "frmTaskTimer";
            this.uiTabFirstPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Mitanor.Controls.EditBox.Timeout.PaseoTimeoutBox tbDelay;
    }
}
