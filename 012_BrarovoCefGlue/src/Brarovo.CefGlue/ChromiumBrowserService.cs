/*
 * Process-wide singleton that starts CEF in the main application process and shuts it down on
 * Dispose. Init loads the native binaries and settings, points CEF at the Brarovo.CefGlue.exe
 * subprocess next to the application, checks that this is the browser process, and initializes the
 * runtime. Failures are logged and swallowed, leaving IsSuccessfullyInited false, and Dispose
 * calls Shutdown only after a successful Init.
 */
using System;
using System.IO;

using log4net;

using Brarovo.Framework.Common;

using Xilium.CefGlue;

namespace Brarovo.CefGlue
{
    /// <summary>
    /// Init and dispose ChromiumBrowser (Xilium.CefGlue).
    /// </summary>
    public sealed class ChromiumBrowserService : IDisposable
    {
        private const string BrarovoGlueSubProcessorName = "Brarovo.CefGlue.exe";
        private static readonly ILog Log = LogFactory.Instance.GetLogger<ChromiumBrowserService>();

        private static readonly ChromiumBrowserService instance = new ChromiumBrowserService();
        private bool inited;

        /// <summary>
        /// 6.1 is the Windows 7 version number; the running OS version is compared against it.
        /// </summary>
        private readonly Version Win7Version = new Version(6, 1);

        private ChromiumBrowserService()
        {
        }

        #region Singleton
        public static ChromiumBrowserService Instance
        {
            get { return instance; }
        }
        #endregion

        /// <summary>
        /// Init ChromiumBrowser.
        /// Can be call only once per application
        /// </summary>
        /// <exception cref="InvalidOperationException">Throw if try init twice in the same process.</exception>
        public void Init()
        {
            // Only a successful Init sets inited, so a second call after a success throws, while a
            // call after a failed attempt runs again.
            if (inited)
            {
                throw new InvalidOperationException("ChromiumBrowserService can be init only once.");
            }

            Log.InfoFormat("Start init ChromiumBrowserService.");
            // An unsupported OS is only logged; initialization still goes ahead.
            if (!IsCurrentOSSupportedChromiumBrowser)
            {
                Log.Info("Current OS version does not support CEF.");
            }

            try
            {
                var settings = CefSettingsHelper.GetDefaultSettingsAndLoadBinary(true);
                // CEF launches its child processes from this executable rather than from the host
                // application.
                settings.BrowserSubprocessPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, BrarovoGlueSubProcessorName);

                var emptyApp = new EmptyCefApp();
                var mainArgs = new CefMainArgs(new string[0]);
                // With empty arguments this is treated as the browser process, for which
                // ExecuteProcess returns -1; any other value aborts through the catch block.
                var exitCode = CefRuntime.ExecuteProcess(mainArgs, emptyApp, IntPtr.Zero);

                if (exitCode != -1)
                {
                    throw new InvalidOperationException();
                }

                CefRuntime.Initialize(mainArgs, settings, emptyApp, IntPtr.Zero);
            }
            catch (Exception ex)
            {
                Log.Error("Exception while try init ChromiumBrowser.");
                Log.Error(ex);
                // Returns without setting inited, so IsSuccessfullyInited stays false and Dispose
                // skips Shutdown.
                return;
            }

            inited = true;
            Log.InfoFormat("ChromiumBrowserService inited successfully.");
        }

        /// <summary>
        /// Is current os supports Chromium.
        /// Chromium availible on Windows 7 or newer (in this release).
        /// </summary>
        public bool IsCurrentOSSupportedChromiumBrowser
        {
            get { return Environment.OSVersion.Version >= Win7Version; }
        }

        /// <summary>
        /// Check is current Chromium successfully inited.
        /// </summary>
        public bool IsSuccessfullyInited
        {
            get { return inited; }
        }

        /// <inheritdoc />
        public void Dispose()
        {
            if (inited)
            {
                CefRuntime.Shutdown();
            }
        }
    }
}
