/*
 * Registers the service with the .NET installer tooling. RunInstaller(true) lets installers find
 * this class. The constructor adds a process installer that runs the service under LocalSystem and
 * a service installer that sets it to start automatically.
 */
using System.ServiceProcess;
using System.Configuration.Install;
using System.ComponentModel;

namespace ShutDownExService
{
    [RunInstaller(true)]
    public class ShutDownExServiceInstaller : Installer
    {
        private string _DisplayName = "ShutDownExService";
        private string _Description = "ShutDownExService";
        /// <summary>
        /// This value must match SERVICE_NAME in ShutDownExService, because the service sets its
        /// own ServiceName from that constant.
        /// </summary>
        private string _ServiceName = "ShutDownExService";

        public ShutDownExServiceInstaller()
        {
            ServiceProcessInstaller spi = new ServiceProcessInstaller();
            ServiceInstaller si = new ServiceInstaller();

            spi.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            // LocalSystem is a built-in account, so no user name or password is given.
            spi.Username = null;
            spi.Password = null;
            si.DisplayName = this._DisplayName;
            si.Description = this._Description;
            si.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            si.ServiceName = this._ServiceName;

            base.Installers.Add(spi);
            base.Installers.Add(si);
        }

        private void InitializeComponent()
        {

        }
    }
}
