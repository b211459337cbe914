/*
 * Installer found through RunInstaller(true) that registers the braratroTroubleshooterService
 * service to start automatically. It runs under LocalSystem, so no username or password is kept,
 * and it pairs the service entry with its process installer in one Installers list.
 */
using System.ComponentModel;
using System.ServiceProcess;
using JetBrains.Annotations;

namespace Brarovo.Troubleshooter.Service
{
    [UsedImplicitly,RunInstaller(true)]
    public sealed class ProjectInstaller : System.Configuration.Install.Installer
    {

        public ProjectInstaller()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller;

        /// <summary>
        /// Both installers must be in Installers for installation to register the service;
        /// LocalSystem is why Username and Password stay null.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            var serviceInstaller =
                new System.ServiceProcess.ServiceInstaller
                    {
                        Description = "Сервис диагностики braratro",
                        DisplayName = "braratro Troubleshooter Service",
                        ServiceName = "braratroTroubleshooterService",
                        StartType = ServiceStartMode.Automatic
                    };
            this.serviceProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.serviceProcessInstaller.Password = null;
            this.serviceProcessInstaller.Username = null;
            this.Installers.AddRange(new System.Configuration.Install.Installer[]
                                     {this.serviceProcessInstaller, serviceInstaller});
        }
    }
}
