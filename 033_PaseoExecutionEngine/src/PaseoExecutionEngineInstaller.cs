/*
 * Installs the service under the LocalSystem account with automatic start, registered as
 * "PaseoExecutionEngine" with the display name "Paseo Execution Engine".
 */
using System.Collections.Generic;
using System.Configuration.Install;
using System.ServiceProcess;
using System.ComponentModel;

namespace PaseoExecutionEngine
{
    /// <summary>
    /// RunInstaller(true) lets installation tools discover this class and run both installers added
    /// to Installers.
    /// </summary>
    [RunInstaller(true)]
    public class PaseoExecutionEngineInstaller : Installer
    {
        private IContainer components;

        ServiceProcessInstaller PaseoExecutionEngineProcessInstaller;
        ServiceInstaller PaseoExecutionEngineServiceInstaller;

        public PaseoExecutionEngineInstaller()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.PaseoExecutionEngineProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            this.PaseoExecutionEngineServiceInstaller = new System.ServiceProcess.ServiceInstaller();
            // 
            // PaseoExecutionEngineProcessInstaller
            // 
            this.PaseoExecutionEngineProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.PaseoExecutionEngineProcessInstaller.Password = null;
            this.PaseoExecutionEngineProcessInstaller.Username = null;
            // 
            // PaseoExecutionEngineServiceInstaller
            // 
            this.PaseoExecutionEngineServiceInstaller.DisplayName = "Paseo Execution Engine";
            this.PaseoExecutionEngineServiceInstaller.ServiceName = "PaseoExecutionEngine";
            this.PaseoExecutionEngineServiceInstaller.ServicesDependedOn = new string[] {
        ""};
            this.PaseoExecutionEngineServiceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            // 
            // Installers
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.PaseoExecutionEngineProcessInstaller,
            this.PaseoExecutionEngineServiceInstaller});

        }
    }
}
