// Part of the stand-in for POS for .NET and the OPOS controls: the registry key under which OPOS service objects are
// registered (HKLM\SOFTWARE\OLEforRetail\ServiceOPOS\<device class>\<device name>).
using Microsoft.Win32;

namespace Microsoft.PointOfService
{
    internal static class OposRegistry
    {
        private const string ServiceOposKey = @"SOFTWARE\OLEforRetail\ServiceOPOS\";

        /// <summary>
        /// Имена служебных объектов OPOS, зарегистрированных для класса устройств
        /// </summary>
        public static string[] GetServiceObjects(string deviceClass)
        {
            using (var key = Registry.LocalMachine.OpenSubKey(ServiceOposKey + deviceClass))
            {
                return key == null ? new string[0] : key.GetSubKeyNames();
            }
        }
    }
}
