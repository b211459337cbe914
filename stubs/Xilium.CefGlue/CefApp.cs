// Stand-in for Xilium.CefGlue.CefApp, CefRenderProcessHandler and CefClient: the handlers CEF calls in the
// browser and render processes (called by the stand-in runtime, see CefRuntime).
namespace Xilium.CefGlue
{
    /// <summary>Application of a CEF process.</summary>
    public abstract class CefApp
    {
        /// <summary>Handler of the render process (null: none).</summary>
        protected internal virtual CefRenderProcessHandler GetRenderProcessHandler()
        {
            return null;
        }
    }

    /// <summary>Handler of render process events.</summary>
    public abstract class CefRenderProcessHandler
    {
        /// <summary>A frame's V8 context was created (a document was loaded).</summary>
        protected internal virtual void OnContextCreated(CefBrowser browser, CefFrame frame, CefV8Context context)
        {
        }

        /// <summary>A frame's V8 context is released (its document is replaced).</summary>
        protected internal virtual void OnContextReleased(CefBrowser browser, CefFrame frame, CefV8Context context)
        {
        }

        /// <summary>A message from the browser process; true if handled.</summary>
        protected internal virtual bool OnProcessMessageReceived(CefBrowser browser, CefProcessId sourceProcess, CefProcessMessage message)
        {
            return false;
        }
    }

    /// <summary>Browser-process client of a browser.</summary>
    public abstract class CefClient
    {
        /// <summary>A message from the render process; true if handled.</summary>
        protected internal virtual bool OnProcessMessageReceived(CefBrowser browser, CefProcessId sourceProcess, CefProcessMessage message)
        {
            return false;
        }
    }
}
