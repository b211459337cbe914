/*
 * Wraps the CefGlue WinForms browser control with a channel for calls from the page to the host.
 * Console messages of the form name(argument) are matched against registered function names, and
 * the matching callbacks run on the UI thread; a built-in errorInJsOccured subscription turns such
 * messages into the ErrorInJS event. JavaScript is evaluated through a communication handler owned
 * by each instance, and the custom web client feeds the replies back to it. Document text set
 * before the native browser exists is kept and loaded in OnBrowserAfterCreated. Optional error
 * logging adds the page source when a failure occurs, and Dispose removes the handlers that the
 * constructor and LogErrors attached.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

using JetBrains.Annotations;

using log4net;

using Brarovo.Framework.Common;

using Xilium.CefGlue;
using Xilium.CefGlue.WindowsForms;

namespace Brarovo.CefGlue
{
    /// <summary>Browser that wraped CefGlue WinForms implementation </summary>
    public sealed class BrarovoCefWebBrowser : CefWebBrowser
    {
        /// <summary>Blank page url.</summary>
        public const string BlankUrl = "about:blank";

        /// <summary>
        /// Stays null until LogErrors is called; the two logging handlers write through it, but
        /// only LogErrors attaches them, and it sets the field first.
        /// </summary>
        [CanBeNull]
        private ILog log;

        /// <summary>
        /// Holds the last text given to DocumentText, so it can be loaded once the native browser
        /// is created if the browser did not exist yet.
        /// </summary>
        private string documentText;

        /// <summary>
        /// Maps each subscribed function name to the compiled pattern that detects it in a console
        /// message and to the callback to run; subscribing the same name again replaces the earlier
        /// entry.
        /// </summary>
        private readonly Dictionary<string, KeyValuePair<Regex, Action<string>>> functionNamesOnActions = new Dictionary<string, KeyValuePair<Regex, Action<string>>>();

        /// <summary>
        /// Created once per control and returned from CreateWebClient, so process messages for this
        /// browser reach the handler below.
        /// </summary>
        private readonly BrarovoCefWebClient webClient;
        /// <summary>
        /// Each control has its own instance, so pending JavaScript requests and their Ids are
        /// tracked separately for each browser.
        /// </summary>
        private readonly BrarovoRenderAndBrowserProcessCommunicationHandler renderAndBrowserProcessCommunicationHandler;

        /// <summary>Initializes a new instance of the <see cref="BrarovoCefWebBrowser"/> class.</summary>
        public BrarovoCefWebBrowser()
        {
            // Console output is the channel for calls from the page to the host; the
            // errorInJsOccured subscription sends matching messages to SomeErrorInJsOccured, which
            // raises ErrorInJS.
            ConsoleMessage += OnConsoleMessageReceived;
            SubscribeOnJavsScriptFunctionExecuted("errorInJsOccured", SomeErrorInJsOccured);

            webClient = new BrarovoCefWebClient(this);
            renderAndBrowserProcessCommunicationHandler = new BrarovoRenderAndBrowserProcessCommunicationHandler();
        }

        /// <inheritdoc />
        protected override CefWebClient CreateWebClient()
        {
            return webClient;
        }

        /// <summary>
        /// Get renderAndBrowserProcessCommunicationHandler for current BrarovoCefWebBrowser.
        /// </summary>
        public BrarovoRenderAndBrowserProcessCommunicationHandler GetBrarovoRenderAndBrowserProcessCommunicationHandler()
        {
            return renderAndBrowserProcessCommunicationHandler;
        }

        /// <summary>
        /// Add handlers to log additional info in case of error.
        /// </summary>
        /// <param name="logger">Logger.</param>
        public void LogErrors([NotNull] ILog logger)
        {
            if (logger == null)
            {
                throw new ArgumentNullException("logger");
            }

            // The logger is stored before the handlers are attached because both handlers write
            // through it; each call attaches the handlers again, so an error is logged once per
            // call.
            log = logger;
            LoadError += WebBrowserOnLoadError;
            ErrorInJS += WebBrowserOnErrorInJs;
        }

        /// <summary>
        /// Disable popups.
        /// </summary>
        public bool DisablePopups { get; set; }

        /// <summary>
        /// Load simple document text.
        /// <exception cref="InvalidOperationException">Throw when DisablePopups is false.</exception>
        /// </summary>
        public string DocumentText
        {
            get { return documentText; }
            set
            {
                // Raw text can only be loaded with popups disabled and a start url that is empty
                // or about:blank; if either condition fails, the setter throws without storing the
                // text.
                if (!DisablePopups)
                {
                    throw new InvalidOperationException("DocumentText can be set only in single frame mode (see. DisablePopups)");
                }
                if (StartUrl != string.Empty && StartUrl != BlankUrl)
                {
                    throw new InvalidOperationException("Document and start url can't be set together.");
                }

                documentText = value;
                // Before the native browser or its focused frame exists, the text is only stored;
                // OnBrowserAfterCreated loads it later.
                if (Browser == null || CurrentFocusedFrame == null)
                {
                    return;
                }
                // The string is shown under about:blank as its url.
                CurrentFocusedFrame.LoadString(value, BlankUrl);
            }
        }

        /// <summary>
        /// Curent active frame (can be sub frame for popups).
        /// Can be null, if Browser (for this webcontrol) not yet created (document not yet complited loaded)
        /// </summary>
        [CanBeNull]
        public CefFrame CurrentFocusedFrame
        {
            get
            {
                if (Browser == null)
                {
                    return null;
                }
                return Browser.GetFocusedFrame();
            }
        }

        /// <summary>Произошла ошибка в js</summary>
        public event EventHandler<ErrorInJSArgs> ErrorInJS;

        /// <summary>
        /// Execute js-code in browser.
        /// Can return null, if <see cref="CurrentFocusedFrame"/> is null.
        /// </summary>
        /// <param name="jsCode">Js code to execute</param>
        [CanBeNull]
        public Task<string> ExecuteJavaScript(string jsCode)
        {
            // When no frame is focused the method returns null instead of a task, so callers must
            // check for null before awaiting. The returned task completes when the renderer's
            // JsResponce arrives through the web client, and it faults with
            // InvalidOperationException when evaluation failed.
            if (CurrentFocusedFrame != null && CurrentFocusedFrame.Browser != null)
            {
                return renderAndBrowserProcessCommunicationHandler.ExecuteJSCodeFromBrowserProcess(Browser, jsCode);
            }

            return null;
        }

        /// <summary>
        /// Subscribe on js function execute.
        /// </summary>
        /// <param name="functionName">Function name.</param>
        /// <param name="callBack">Call with param. Param result of executed function.</param>
        public void SubscribeOnJavsScriptFunctionExecuted(string functionName, Action<string> callBack)
        {
            if (functionName == null)
            {
                throw new ArgumentNullException("functionName");
            }
            if (callBack == null)
            {
                throw new ArgumentNullException("callBack");
            }

            // The name goes into the pattern unescaped, followed by a parenthesised tail;
            // Singleline lets .* match across line breaks, so arguments that span several lines
            // still match. For errorInJsOccured the pattern is errorInJsOccured\(.*\).
            var functionNameRegex = new Regex(string.Format("{0}\\(.*\\)", functionName.ToString()), RegexOptions.Compiled | RegexOptions.Singleline);
            functionNamesOnActions[functionName] = new KeyValuePair<Regex, Action<string>>(functionNameRegex, callBack);
        }
        /// <inheritdoc />
        protected override void OnBrowserAfterCreated(CefBrowser browser)
        {
            base.OnBrowserAfterCreated(browser);
            // Runs after the base call and loads text that DocumentText stored before the browser
            // existed; null or whitespace-only text is skipped.
            if (!String.IsNullOrWhiteSpace(DocumentText) && CurrentFocusedFrame != null)
            {
                CurrentFocusedFrame.LoadString(DocumentText, BlankUrl);
            }
        }

        /// <inheritdoc />
        protected override void OnBeforePopup(BeforePopupEventArgs e)
        {
            // The base implementation is not called; the event is marked handled exactly when
            // DisablePopups is true.
            e.Handled = DisablePopups;
        }

        private void OnConsoleMessageReceived(object sender, ConsoleMessageEventArgs args)
        {
            // Empty and whitespace-only messages are ignored; every registered name is tested
            // against each message, so one message can trigger several callbacks.
            if (!String.IsNullOrWhiteSpace(args.Message))
            {
                foreach (var pair in functionNamesOnActions)
                {
                    var item = pair.Value;
                    // Entries whose pattern does not match the message are skipped.
                    if (item.Key.Match(args.Message).Groups.Count > 1 || !item.Key.Match(args.Message).Success)
                    {
                        continue;
                    }
                    // The argument is cut out by deleting every occurrence of the name and then
                    // the first and last characters. Example: errorInJsOccured(oops) becomes
                    // (oops), then oops. This expects the message to be exactly name(...).
                    var argument = args.Message.Replace(pair.Key, string.Empty);
                    argument = argument.Remove(0, 1);
                    argument = argument.Remove(argument.Length - 1, 1);
                    // Callbacks run on the control's UI thread; when the console message arrives
                    // on another thread, Invoke blocks until the callback has finished there.
                    if (InvokeRequired)
                    {
                        Invoke((Action) (() =>
                        {
                            pair.Value.Value.Invoke(argument);
                        }));
                    }
                    else
                    {
                        item.Value.Invoke(argument);
                    }
                }
            }
        }

        private void SomeErrorInJsOccured(string s)
        {
            // The event is copied to a local, so a handler removed between the null check and the
            // call cannot cause a null reference.
            var handler = ErrorInJS;
            if (handler != null)
            {
                handler(this, new ErrorInJSArgs(s));
            }
        }

        private void WebBrowserOnLoadError(object sender, LoadErrorEventArgs loadErrorEventArgs)
        {
            log.Error("Error while load browser.");
            // The numeric error code is logged by its CefErrorCode name; a value with no name is
            // logged as null.
            log.ErrorFormat("ErrorCode: {0}", Enum.GetName(typeof(CefErrorCode), loadErrorEventArgs.ErrorCode));
            log.ErrorFormat("ErrorText: {0}", loadErrorEventArgs.ErrorText);

            // The page source is logged only when GetSourceAsync completes successfully; a faulted
            // or cancelled fetch logs nothing more.
            this.GetSourceAsync().ContinueWith(task => { log.ErrorFormat("Html: {0}", task.Result); }, TaskContinuationOptions.OnlyOnRanToCompletion);
        }

        private void WebBrowserOnErrorInJs(object sender, ErrorInJSArgs errorInJsArgs)
        {
            log.ErrorFormat("Erron in JS.");
            log.ErrorFormat("ErrorText: {0}", errorInJsArgs.ErrorText);

            // As with load errors, the source is added only after a successful fetch.
            this.GetSourceAsync().ContinueWith(task => log.ErrorFormat("Html: {0}", task.Result), TaskContinuationOptions.OnlyOnRanToCompletion);
        }

        #region IDisposable

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing handlers that were never attached, as when LogErrors was not called,
                // has no effect.
                ConsoleMessage -= OnConsoleMessageReceived;
                LoadError -= WebBrowserOnLoadError;
                ErrorInJS -= WebBrowserOnErrorInJs;
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
