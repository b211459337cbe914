/*
 * Runs a page in the browser control, calls JavaScript on it, and checks that a console message
 * reaches a subscribed callback. The browser service is initialised once for the class if it isn't
 * already. The tests pump the WinForms message loop while they wait for results.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Brarovo.CefGlue;
using Xunit;

namespace Brarovo.Tests
{
    /// <summary>Part 012: the browser control runs its page and JavaScript sent to it (Chromium stand-in: Jint).</summary>
    public class BrowserTests
    {
        static BrowserTests()
        {
            if (!ChromiumBrowserService.Instance.IsSuccessfullyInited)
            {
                ChromiumBrowserService.Instance.Init();
            }
        }

        private static void Show(Form form, BrarovoCefWebBrowser browser, string html)
        {
            browser.DisablePopups = true;
            browser.DocumentText = html;
            form.Controls.Add(browser);
            form.Show();
            WaitFor(() => browser.Browser != null);
        }

        /// <summary>
        /// Pumps messages every 10 ms until done holds or 10 seconds pass. The final assert turns a
        /// timeout into a test failure.
        /// </summary>
        private static void WaitFor(Func<bool> done)
        {
            var deadline = DateTime.UtcNow.AddSeconds(10);
            while (!done() && DateTime.UtcNow < deadline)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }

        [Fact]
        public void ExecuteJavaScriptReturnsTheResultAndThePageCallsItsCallback()
        {
            using (var form = new Form())
            {
                var browser = new BrarovoCefWebBrowser();
                string greeting = null;
                browser.SubscribeOnJavsScriptFunctionExecuted("greeting", arg => greeting = arg);
                // The page defines price = 2 and logs 'greeting(Hello)'. The test expects that log
                // to reach the greeting subscriber with the argument Hello, and price + 3 to come
                // back as the string 5.
                Show(form, browser, "<html><body><script>var price = 2; console.log('greeting(Hello)');</script></body></html>");

                var task = browser.ExecuteJavaScript("price + 3");
                WaitFor(() => task.IsCompleted && greeting != null);

                Assert.Equal("5", task.Result);
                Assert.Equal("Hello", greeting);
            }
        }
    }
}
