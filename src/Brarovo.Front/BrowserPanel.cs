/*
 * Hosts a Chromium browser in a front tab, with a script line above it. Start initialises the
 * browser service, reports the outcome and adds the panel even when initialisation failed. The
 * constructor loads a page from the program folder and forwards calls of one page function to the
 * window. Execute runs the typed script and reports its result from a continuation, relying on
 * Report to reach the UI thread.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Windows.Forms;
using Brarovo.CefGlue;
using Brarovo.Framework.Common;

namespace Brarovo.Front
{
    /// <summary>
    /// Браузер фронта: страница из настроек, строка скрипта с кнопкой "Выполнить"; результат скрипта, его ошибка
    /// и вызовы функции страницы name(arg) показываются в окне фронта (Report)
    /// </summary>
    public class BrowserPanel : Panel
    {
        private readonly BrarovoCefWebBrowser browser = new BrarovoCefWebBrowser { Dock = DockStyle.Fill };
        private readonly TextBox script = new TextBox { Dock = DockStyle.Fill, Text = "2+3" };
        private readonly MainForm window;

        private BrowserPanel(NameValueCollection settings, MainForm window)
        {
            this.window = window;
            // An absolute BrowserStartPage is used as is, and a relative one is taken from the
            // program folder. The Uri then turns the path into a file URL.
            var page = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, settings["BrowserStartPage"]);
            browser.StartUrl = new Uri(page).AbsoluteUri;
            browser.LogErrors(LogFactory.Instance.GetLogger(typeof(BrowserPanel)));
            var callback = settings["BrowserCallback"];
            browser.SubscribeOnJavsScriptFunctionExecuted(callback, arg => window.Report("Browser", callback, arg, null));
            var run = new Button { Text = "Выполнить", Dock = DockStyle.Right };
            run.Click += (s, e) => Execute(script.Text);
            var bar = new Panel { Dock = DockStyle.Top, Height = 26 };
            bar.Controls.Add(script);
            bar.Controls.Add(run);
            // The bar is added last, so it is docked to the top first and the browser fills the
            // rest; inside the bar, the button docks right first in the same way.
            Controls.Add(browser);
            Controls.Add(bar);
        }

        /// <summary>
        /// Запустить браузер, добавить его вкладку в окно
        /// </summary>
        public static void Start(NameValueCollection settings, MainForm window)
        {
            ChromiumBrowserService.Instance.Init();
            window.Report("Browser", ChromiumBrowserService.Instance.IsSuccessfullyInited ? "запущен" : "не запущен", settings["BrowserStartPage"], null);
            window.AddTab("Браузер", new BrowserPanel(settings, window));
        }

        private void Execute(string code)
        {
            var task = browser.ExecuteJavaScript(code);
            if (task == null)
            {
                window.Report("Browser", "страница не загружена", code, null);
                return;
            }
            task.ContinueWith(t => window.Report("Browser", t.IsFaulted ? "ошибка скрипта" : "результат", code,
                t.IsFaulted ? t.Exception.GetBaseException().Message : t.Result));
        }
    }
}
