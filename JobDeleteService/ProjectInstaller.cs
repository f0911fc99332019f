/*
 * Installer found by install tools through RunInstaller; its designer setup registers the service
 * to run as LocalSystem and start automatically.
 */
using System.Configuration.Install;
using System.ServiceProcess;

namespace JobDeleteService
{
    [System.ComponentModel.RunInstaller(true)]
    public partial class ProjectInstaller : Installer
    {
        //*********************************************************************
        /// <summary>
        /// constructor
        /// </summary>
        public ProjectInstaller()
        {
            InitializeComponent();
        }       
    }
}
