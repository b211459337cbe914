/*
 * Entry point that configures logging from log4net.config next to the executable, passing a folder
 * under application data, then runs TroubleshooterWindowsService under the Windows service control
 * manager.
 */
using System;
using System.IO;
using System.ServiceProcess;
using Brarovo.Framework.Common;

namespace Brarovo.Troubleshooter.Service
{
    internal static class Program
    {
        private static void Main()
        {
            LogFactory.Instance.ConfigureFromConfig(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log4net.config"), Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "braratro", "Troubleshooter"));
            ServiceBase.Run(new ServiceBase[] { new TroubleshooterWindowsService() });
        }
    }
}
