/*
 * CefApp run by the Brarovo.CefGlue.exe subprocess. RunInternal loads CEF with a log file for each
 * process and hands the command line to ExecuteProcess; child process types finish there and
 * return their exit code. Otherwise CEF is initialized, a WinForms message loop runs with no form,
 * and Shutdown follows when the loop ends. GetRenderProcessHandler supplies the handler that
 * answers JsRequest messages.
 */
using System;
using System.Windows.Forms;

using Xilium.CefGlue;

namespace Brarovo.CefGlue
{
    /// <summary>Sub process</summary>
    internal sealed class SubProcess : CefApp
    {
        private readonly BrarovoSubProcessRenderProcessHandler subProcessRenderProcessHandler = new BrarovoSubProcessRenderProcessHandler();

        public int RunInternal(string[] args)
        {
            var settings = CefSettingsHelper.GetDefaultSettingsAndLoadBinary(false);

            var mainArgs = new CefMainArgs(args);

            var exitCode = CefRuntime.ExecuteProcess(mainArgs, this, IntPtr.Zero);

            // A value other than -1 means CEF ran this as a child process that has already
            // finished, so its exit code is returned unchanged.
            if (exitCode != -1)
            {
                return exitCode;
            }

            CefRuntime.Initialize(mainArgs, settings, this, IntPtr.Zero);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run();

            CefRuntime.Shutdown();
            return 0;
        }

        /// <inheritdoc />
        protected override CefRenderProcessHandler GetRenderProcessHandler()
        {
            // Always the same instance, created with the app.
            return subProcessRenderProcessHandler;
        }
    }
}
