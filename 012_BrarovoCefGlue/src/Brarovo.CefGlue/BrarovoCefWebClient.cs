/*
 * Web client for BrarovoCefWebBrowser that lets every incoming process message first try to
 * complete a pending JavaScript request on the browser's communication handler, then always passes
 * the message on to the base client for the usual handling.
 */
using Xilium.CefGlue;
using Xilium.CefGlue.WindowsForms;

namespace Brarovo.CefGlue
{
    /// <summary>
    /// Web client of <see cref="BrarovoCefWebBrowser"/>
    /// </summary>
    public sealed class BrarovoCefWebClient: CefWebClient
    {
        private readonly BrarovoCefWebBrowser brarovoCefWebBrowser;

        /// <summary>Initializes a new instance of the <see cref="BrarovoCefWebClient"/> class.</summary>
        public BrarovoCefWebClient(BrarovoCefWebBrowser brarovoCefWebBrowser)
            : base(brarovoCefWebBrowser)
        {
            this.brarovoCefWebBrowser = brarovoCefWebBrowser;
        }

        /// <inheritdoc />
        protected override bool OnProcessMessageReceived(
            CefBrowser browser,
            CefProcessId sourceProcess,
            CefProcessMessage message)
        {
            // The handler's return value is ignored; it leaves messages other than JsResponce
            // alone.
            brarovoCefWebBrowser.GetBrarovoRenderAndBrowserProcessCommunicationHandler().SetJSCallResultIfNeeded(message);
            return base.OnProcessMessageReceived(browser, sourceProcess, message);
        }
    }
}
