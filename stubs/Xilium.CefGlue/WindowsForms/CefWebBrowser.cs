// Stand-in for Xilium.CefGlue.WindowsForms.CefWebBrowser and CefWebClient (the CefGlue WinForms browser control).
// A plain Control that shows the text of the loaded document. Once its handle exists (and CEF is initialized) it
// creates its browser with the client from CreateWebClient, starts loading StartUrl and calls OnBrowserAfterCreated.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Xilium.CefGlue.WindowsForms
{
    /// <summary>WinForms control that shows a browser.</summary>
    public class CefWebBrowser : Control
    {
        private bool browserCreated;
        private string pageText = string.Empty;

        public CefWebBrowser()
        {
            StartUrl = "about:blank";
            BackColor = Color.White;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>Url loaded when the browser is created.</summary>
        public string StartUrl { get; set; }

        /// <summary>The browser (null until created).</summary>
        public CefBrowser Browser { get; private set; }

        /// <summary>The page wrote to the console.</summary>
        public event EventHandler<ConsoleMessageEventArgs> ConsoleMessage;

        /// <summary>A url failed to load.</summary>
        public event EventHandler<LoadErrorEventArgs> LoadError;

        /// <summary>Client of the browser.</summary>
        protected virtual CefWebClient CreateWebClient()
        {
            return new CefWebClient(this);
        }

        /// <summary>The browser was created.</summary>
        protected internal virtual void OnBrowserAfterCreated(CefBrowser browser)
        {
            Browser = browser;
        }

        /// <summary>The page asks for a popup (this stand-in has no popups: it is never asked).</summary>
        protected virtual void OnBeforePopup(BeforePopupEventArgs e)
        {
        }

        /// <inheritdoc />
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (browserCreated || !CefRuntime.IsInitialized)
            {
                return;
            }

            browserCreated = true;
            var browser = new CefBrowser(CreateWebClient());
            CefRuntime.PostUi(this, () =>
            {
                browser.GetFocusedFrame().LoadUrl(StartUrl);
                OnBrowserAfterCreated(browser);
            });
        }

        /// <inheritdoc />
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, pageText, Font, ClientRectangle, ForeColor, TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix);
        }

        internal void ShowPage(string text)
        {
            if (InvokeRequired)
            {
                BeginInvoke((Action)(() => ShowPage(text)));
                return;
            }
            pageText = text;
            Invalidate();
        }

        internal void RaiseConsoleMessage(string message)
        {
            var handler = ConsoleMessage;
            if (handler != null)
            {
                handler(this, new ConsoleMessageEventArgs(message));
            }
        }

        internal void RaiseLoadError(LoadErrorEventArgs e)
        {
            var handler = LoadError;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }

    /// <summary>Client of a <see cref="CefWebBrowser"/>'s browser.</summary>
    public class CefWebClient : CefClient
    {
        public CefWebClient(CefWebBrowser core)
        {
            Core = core;
        }

        internal CefWebBrowser Core { get; private set; }
    }
}
