using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

using Xilium.CefGlue;

namespace Brarovo.CefGlue
{
    /// <summary>
    /// Help to get app settings.
    /// </summary>
    public static class CefSettingsHelper
    {
        private const string CefFolderName = "Cef";
        private const string ResourcesFolderName = "Resources";
        private const string LocalesFolderName = "locales";

        /// <summary>
        /// Get CefSettings and CefRuntime.Load with path.
        /// CefRuntime.Load can be call only once (see. Xilium.CefGlue.CefRuntime.Load).
        /// </summary>
        /// <param name="isMainProcess">Is this main app or subprocess.</param>
        public static CefSettings GetDefaultSettingsAndLoadBinary(bool isMainProcess)
        {
            var executingAssemblyPath = AppDomain.CurrentDomain.BaseDirectory;
            var cefFolderPath = Path.Combine(executingAssemblyPath, CefFolderName);
            var resourcesFolderPath = Path.Combine(cefFolderPath, ResourcesFolderName);
            var localesFolderPath = Path.Combine(resourcesFolderPath, LocalesFolderName);
            var cefBinaryFolder = Path.Combine(cefFolderPath, IntPtr.Size == 8 ? "x64Binary" : "x86Binary");

            CefRuntime.Load(cefBinaryFolder);

            var settings = new CefSettings
            {
                MultiThreadedMessageLoop = CefRuntime.Platform == CefRuntimePlatform.Windows,
                LogSeverity = CefLogSeverity.Verbose,
                LogFile = $"cef_{(isMainProcess ? "main" : Process.GetCurrentProcess().Id.ToString())}.log",
                ResourcesDirPath = resourcesFolderPath,
                LocalesDirPath = localesFolderPath,
                NoSandbox = true
            };

#if DEBUG
            settings.RemoteDebuggingPort = 20480;
#endif

            return settings;
        }
    }
}
