/*
 * Registers and removes Windows services through the framework installer classes. InstallService
 * links a ServiceInstaller to a ServiceProcessInstaller that runs the service as LocalSystem,
 * points it at the executable through the assemblypath install context argument, and sets
 * automatic, delayed start. UninstallService only needs the service name. Neither method catches
 * exceptions, so installer errors, including those from lacking administrator rights, reach the
 * caller.
 */
using System;
using System.ServiceProcess;
using System.Configuration.Install;
using Torvemex.VFDBox.Core.Logging;
using System.Collections.Specialized;

namespace Torvemex.VFDBox.Common.InstallHelper
{
    public class ServiceInstallerHelper
    {
        public ServiceInstallerHelper() { }
        /// <summary>
        /// This method installs a given service into the windows service manager.
        /// </summary>
        /// <param name="FileName">Absolute path of the file where the service executable is kept</param>
        /// <param name="displayName">Name of the service which will be present inside the windows service manager.</param>
        /// <param name="description">Description of the service.</param>
        /// <param name="serviceName">The service which should be installed.</param>
        public static void InstallService(string FileName, string displayName, string description, string serviceName)
        {
            ServiceProcessInstaller ProcessInstaller = new ServiceProcessInstaller();
            ProcessInstaller.Account = ServiceAccount.LocalSystem;
            ProcessInstaller.Username = string.Empty;
            ProcessInstaller.Password = string.Empty;

            ServiceInstaller ServiceInstallerObj = new ServiceInstaller();
            InstallContext Context = new InstallContext();
            // The service is registered with the file named in this assemblypath argument as its
            // executable.
            var p = string.Format("/assemblypath={0}", FileName);
            String[] cmdline = { p };
            Context = new InstallContext("",cmdline);
            
            ServiceInstallerObj.Context = Context;
            ServiceInstallerObj.DisplayName = displayName;
            ServiceInstallerObj.Description = description;
            ServiceInstallerObj.ServiceName = serviceName;
            ServiceInstallerObj.StartType = ServiceStartMode.Automatic;
            ServiceInstallerObj.DelayedAutoStart = true;
            if (serviceName == Lang.To("TorveMexBackOffice"))
            {
                ServiceInstallerObj.DelayedAutoStart = true;
            }
            // Setting Parent lets the ServiceProcessInstaller supply the LocalSystem account when
            // the service is registered.
            ServiceInstallerObj.Parent = ProcessInstaller;
            // The state dictionary is local and dropped after Install returns, so no Commit or
            // Rollback is run against it.
            ListDictionary state = new ListDictionary();
            VFDLogger.LogDebugMessage(Lang.To("Installing Service"));
            ServiceInstallerObj.Install(state);
         
        }
        /// <summary>
        /// This method is used to remove a given service from windows service manager.
        /// </summary>
        /// <param name="serviceName">Instance of the service that needs to be removed.</param>
        public static void UninstallService(string serviceName)
        {
            ServiceInstaller ServiceInstallerObj = new ServiceInstaller();
            // A null command line is enough here, since removal needs only the service name set
            // below.
            InstallContext Context = new InstallContext("", null);
            ServiceInstallerObj.Context = Context;
            ServiceInstallerObj.ServiceName = serviceName;
            ServiceInstallerObj.Uninstall(null);
        }
    }
}
