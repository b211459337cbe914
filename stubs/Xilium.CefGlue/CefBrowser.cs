// Stand-in for Xilium.CefGlue.CefBrowser, CefFrame and CefStringVisitor (a Chromium browser and its main frame).
// One frame per browser. Loading goes to the render process: the frame keeps the document's HTML, gets a new V8
// context (Jint), runs the document's inline <script>s and hands the document's text to the control to show.
// URLs are fetched in the browser process with WebRequest (file: and http:); a failure raises LoadError.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

using Xilium.CefGlue.WindowsForms;

namespace Xilium.CefGlue
{
    /// <summary>A browser.</summary>
    public sealed class CefBrowser
    {
        private readonly CefFrame mainFrame;

        internal CefBrowser(CefWebClient client)
        {
            Client = client;
            mainFrame = new CefFrame(this);
        }

        internal CefWebClient Client { get; private set; }

        internal CefWebBrowser Control
        {
            get { return Client.Core; }
        }

        /// <summary>Focused frame (the main frame).</summary>
        public CefFrame GetFocusedFrame()
        {
            return mainFrame;
        }

        /// <summary>Sends a message to the render process or, from there, back to the browser process.</summary>
        public bool SendProcessMessage(CefProcessId target, CefProcessMessage message)
        {
            if (target == CefProcessId.Renderer)
            {
                return CefRuntime.PostRenderer(handler =>
                {
                    if (handler != null)
                    {
                        handler.OnProcessMessageReceived(this, CefProcessId.Browser, message);
                    }
                });
            }

            CefRuntime.PostUi(Control, () => Client.OnProcessMessageReceived(this, CefProcessId.Renderer, message));
            return true;
        }
    }

    /// <summary>A frame of a browser.</summary>
    public sealed class CefFrame
    {
        private const string BlankUrl = "about:blank";
        private static readonly Regex ScriptPattern = new Regex(@"<script\b[^>]*>(.*?)</script\s*>", RegexOptions.Singleline | RegexOptions.IgnoreCase);

        private string source = string.Empty;

        internal CefFrame(CefBrowser browser)
        {
            Browser = browser;
        }

        public CefBrowser Browser { get; private set; }

        /// <summary>V8 context of the current document (render process side).</summary>
        public CefV8Context V8Context { get; private set; }

        /// <summary>Loads the HTML as the document at the url.</summary>
        public void LoadString(string content, string url)
        {
            CefRuntime.PostRenderer(handler => Load(handler, content ?? string.Empty));
        }

        /// <summary>Gives the document's HTML to the visitor (on the browser side).</summary>
        public void GetSource(CefStringVisitor visitor)
        {
            CefRuntime.PostRenderer(handler =>
            {
                var html = source;
                CefRuntime.PostUi(Browser.Control, () => visitor.VisitString(html));
            });
        }

        /// <summary>Fetches the url and loads it; a failure raises LoadError and leaves an empty document.</summary>
        internal void LoadUrl(string url)
        {
            if (string.IsNullOrEmpty(url) || url == BlankUrl)
            {
                LoadString(string.Empty, BlankUrl);
                return;
            }

            try
            {
                using (var response = WebRequest.Create(url).GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    LoadString(reader.ReadToEnd(), url);
                }
            }
            catch (Exception ex)
            {
                var args = new LoadErrorEventArgs(ErrorCodeOf(ex), ex.Message);
                CefRuntime.PostUi(Browser.Control, () => Browser.Control.RaiseLoadError(args));
                LoadString(string.Empty, url);
            }
        }

        private void Load(CefRenderProcessHandler handler, string content)
        {
            if (V8Context != null && handler != null)
            {
                handler.OnContextReleased(Browser, this, V8Context);
            }

            source = content;
            V8Context = new CefV8Context(this);
            if (handler != null)
            {
                handler.OnContextCreated(Browser, this, V8Context);
            }

            var text = TextOf(content);
            CefRuntime.PostUi(Browser.Control, () => Browser.Control.ShowPage(text));
            foreach (Match script in ScriptPattern.Matches(content))
            {
                V8Context.RunPageScript(script.Groups[1].Value);
            }
        }

        private static CefErrorCode ErrorCodeOf(Exception ex)
        {
            var inner = ex.GetBaseException();
            if (inner is FileNotFoundException || inner is DirectoryNotFoundException)
            {
                return CefErrorCode.FileNotFound;
            }
            if (inner is UriFormatException)
            {
                return CefErrorCode.InvalidUrl;
            }
            if (inner is NotSupportedException)
            {
                return CefErrorCode.UnknownUrlScheme;
            }
            return CefErrorCode.Failed;
        }

        /// <summary>Text of the document's body, a line per block.</summary>
        private static string TextOf(string html)
        {
            var text = Regex.Replace(html, @"<(script|style|head)\b.*?</\1\s*>", string.Empty, RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<(br|/p|/div|/h\d|/li|/tr)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
            text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", string.Empty));
            var lines = text.Split('\n').Select(line => Regex.Replace(line, @"\s+", " ").Trim()).Where(line => line.Length > 0);
            return string.Join(Environment.NewLine, lines);
        }
    }

    /// <summary>Receives a string asynchronously.</summary>
    public abstract class CefStringVisitor
    {
        protected abstract void Visit(string value);

        internal void VisitString(string value)
        {
            Visit(value);
        }
    }
}
