/*
 * Render-process handler used by the subprocess. It forwards V8 context creation and release to a
 * renderer-side message router, and passes every process message to the static JavaScript
 * executor, which acts only on JsRequest messages and returns whether evaluation succeeded.
 */
using Xilium.CefGlue;
using Xilium.CefGlue.Wrapper;

namespace Brarovo.CefGlue
{
    /// <summary>
    /// Handle browser events in subprocess.
    /// </summary>
    public class BrarovoSubProcessRenderProcessHandler: CefRenderProcessHandler
    {
        /// <summary>Initializes a new instance of the <see cref="BrarovoSubProcessRenderProcessHandler"/> class.</summary>
        public BrarovoSubProcessRenderProcessHandler()
        {
            // The router uses a default configuration.
            MessageRouter = new CefMessageRouterRendererSide(new CefMessageRouterConfig());
        }

        internal CefMessageRouterRendererSide MessageRouter { get; private set; }

        /// <inheritdoc />
        protected override void OnContextCreated(CefBrowser browser, CefFrame frame, CefV8Context context)
        {
            MessageRouter.OnContextCreated(browser, frame, context);
        }

        /// <inheritdoc />
        protected override void OnContextReleased(CefBrowser browser, CefFrame frame, CefV8Context context)
        {
            MessageRouter.OnContextReleased(browser, frame, context);
        }

        /// <inheritdoc />
        protected override bool OnProcessMessageReceived(CefBrowser browser, CefProcessId sourceProcess,
            CefProcessMessage message)
        {
            // Messages other than JsRequest return false, and the base handler is not consulted.
            return BrarovoRenderAndBrowserProcessCommunicationHandler.ExecuteJSCodeFromRendererProcessIfNeeded(browser, message);
        }
    }
}
