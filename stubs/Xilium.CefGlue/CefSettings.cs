// Stand-in for Xilium.CefGlue.CefSettings, CefLogSeverity and CefMainArgs (CEF start-up settings and command line).
// The stand-in uses BrowserSubprocessPath and MultiThreadedMessageLoop; the other settings are kept as given
// (there is no CEF log, resource pack, locale or DevTools port here).
namespace Xilium.CefGlue
{
    /// <summary>Severity of the CEF log.</summary>
    public enum CefLogSeverity
    {
        Default,
        Verbose
    }

    /// <summary>CEF start-up settings.</summary>
    public sealed class CefSettings
    {
        /// <summary>CEF work of the browser process runs on its own thread.</summary>
        public bool MultiThreadedMessageLoop { get; set; }

        public CefLogSeverity LogSeverity { get; set; }

        public string LogFile { get; set; }

        public string ResourcesDirPath { get; set; }

        public string LocalesDirPath { get; set; }

        public bool NoSandbox { get; set; }

        public int RemoteDebuggingPort { get; set; }

        /// <summary>Exe started for the render process (this process's entry exe when null).</summary>
        public string BrowserSubprocessPath { get; set; }
    }

    /// <summary>Command line of a CEF process.</summary>
    public sealed class CefMainArgs
    {
        public CefMainArgs(string[] args)
        {
            Args = args ?? new string[0];
        }

        internal string[] Args { get; private set; }
    }
}
