// Stand-in for Xilium.CefGlue.CefRuntime and the CEF native runtime (libcef) it drives.
// There is no Chromium here. Initialize starts the "render process": the browser sub-process exe named in
// CefSettings.BrowserSubprocessPath, run with --type=renderer on a thread of this process; its ExecuteProcess then
// serves the renderer-side work (page loads, V8 contexts, process messages) in order. The browser-side work (client
// callbacks, control events) runs on a CEF UI thread when MultiThreadedMessageLoop is set, else on the host's
// WinForms message loop (through the browser control).
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Xilium.CefGlue
{
    /// <summary>Platform the runtime runs on.</summary>
    public enum CefRuntimePlatform
    {
        Windows,
        Linux,
        MacOSX
    }

    /// <summary>Loads, starts and stops CEF; runs its sub-processes.</summary>
    public static class CefRuntime
    {
        private const string TypeSwitch = "--type=";
        private const string RendererType = "renderer";

        private static readonly object sync = new object();
        private static BlockingCollection<Action<CefRenderProcessHandler>> rendererWork;
        private static BlockingCollection<Action> uiWork;
        private static Thread rendererThread;

        /// <summary>Platform of this process.</summary>
        public static CefRuntimePlatform Platform
        {
            get
            {
                switch (Environment.OSVersion.Platform)
                {
                    case PlatformID.Win32NT:
                        return CefRuntimePlatform.Windows;
                    case PlatformID.MacOSX:
                        return CefRuntimePlatform.MacOSX;
                    default:
                        return CefRuntimePlatform.Linux;
                }
            }
        }

        /// <summary>Loads CEF from the folder of its binaries; throws when there is no such folder.</summary>
        public static void Load(string path)
        {
            if (!Directory.Exists(path))
            {
                throw new DllNotFoundException(string.Format("CEF binaries folder not found: {0}", Path.GetFullPath(path)));
            }
        }

        /// <summary>
        /// Runs a sub-process (its command line has --type=...) and returns its exit code, or -1 in the browser process.
        /// A render process serves the browser process of this process until <see cref="Shutdown"/>; with no browser
        /// process to serve (started on its own) or of another type, it exits with 1.
        /// </summary>
        public static int ExecuteProcess(CefMainArgs args, CefApp application, IntPtr windowsSandboxInfo)
        {
            var typeArg = Array.Find(args.Args, arg => arg.StartsWith(TypeSwitch, StringComparison.Ordinal));
            if (typeArg == null)
            {
                return -1;
            }

            var work = rendererWork;
            if (typeArg != TypeSwitch + RendererType || work == null)
            {
                return 1;
            }

            var handler = application.GetRenderProcessHandler();
            foreach (var item in work.GetConsumingEnumerable())
            {
                try
                {
                    item(handler);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("[CEF renderer] {0}", ex);
                }
            }
            return 0;
        }

        /// <summary>Starts CEF in the browser process and launches its render process.</summary>
        public static void Initialize(CefMainArgs args, CefSettings settings, CefApp application, IntPtr windowsSandboxInfo)
        {
            lock (sync)
            {
                if (rendererWork != null)
                {
                    throw new InvalidOperationException("CEF is already initialized.");
                }

                rendererWork = new BlockingCollection<Action<CefRenderProcessHandler>>();
                if (settings.MultiThreadedMessageLoop)
                {
                    var ui = uiWork = new BlockingCollection<Action>();
                    new Thread(() => RunUi(ui)) { IsBackground = true, Name = "CEF UI" }.Start();
                }

                var subprocessPath = settings.BrowserSubprocessPath ?? Assembly.GetEntryAssembly().Location;
                rendererThread = new Thread(() => RunRenderProcess(subprocessPath)) { IsBackground = true, Name = "CEF renderer" };
                rendererThread.Start();
            }
        }

        /// <summary>Stops CEF: the render process ends and its thread is awaited.</summary>
        public static void Shutdown()
        {
            Thread renderer;
            lock (sync)
            {
                if (rendererWork == null)
                {
                    return;
                }
                rendererWork.CompleteAdding();
                if (uiWork != null)
                {
                    uiWork.CompleteAdding();
                }
                rendererWork = null;
                uiWork = null;
                renderer = rendererThread;
            }
            renderer.Join(TimeSpan.FromSeconds(5));
        }

        internal static bool IsInitialized
        {
            get { return rendererWork != null; }
        }

        /// <summary>Queues work for the render process.</summary>
        internal static bool PostRenderer(Action<CefRenderProcessHandler> work)
        {
            lock (sync)
            {
                if (rendererWork == null)
                {
                    return false;
                }
                rendererWork.Add(work);
                return true;
            }
        }

        /// <summary>Queues browser-side work for the browser shown by the control.</summary>
        internal static void PostUi(Control control, Action work)
        {
            lock (sync)
            {
                if (uiWork != null)
                {
                    uiWork.Add(work);
                    return;
                }
            }
            if (control.IsHandleCreated && !control.IsDisposed)
            {
                control.BeginInvoke(work);
            }
        }

        private static void RunUi(BlockingCollection<Action> work)
        {
            foreach (var item in work.GetConsumingEnumerable())
            {
                try
                {
                    item();
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("[CEF UI] {0}", ex);
                }
            }
        }

        private static void RunRenderProcess(string path)
        {
            try
            {
                var exitCode = Assembly.LoadFrom(path).EntryPoint.Invoke(null, new object[] { new[] { TypeSwitch + RendererType } });
                if (!Equals(exitCode, 0))
                {
                    Console.Error.WriteLine("[CEF] render process {0} exited with code {1}", path, exitCode);
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("[CEF] render process {0} ended: {1}", path, ex.GetBaseException().Message);
            }
        }
    }
}
