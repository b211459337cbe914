/*
 * Runs JavaScript in a renderer process on behalf of the browser process and hands the result back
 * as a Task. The browser side builds a request message with a new Guid and the code. It stores a
 * TaskCompletionSource under that Guid and sends the request to the renderer. The renderer side
 * evaluates the code in the focused frame's V8 context and replies with the same Guid and the
 * result as a string. The browser side matches the reply by Guid, completes the stored task and
 * removes the entry, with all dictionary access done under one lock.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Xilium.CefGlue;

namespace Brarovo.CefGlue
{
    /// <summary>
    /// Handle messages between Browser Process and Render Process.
    /// </summary>
    public sealed class BrarovoRenderAndBrowserProcessCommunicationHandler
    {
        /// <summary>
        /// Message names tell requests from replies, so the sending method and both checks must use
        /// the same strings.
        /// </summary>
        private const string JsRequest = "JsRequest";
        private const string JsResponce = "JsResponce";
        private const string IdParam = "Id";
        private const string JsCodeParam = "JsCode";
        private const string ResultParam = "Result";

        /// <summary>
        /// Execute js-code in Browser process.
        /// </summary>
        public Task<string> ExecuteJSCodeFromBrowserProcess(CefBrowser browser, string jsCode)
        {
            // The Guid is the correlation key that travels to the renderer and back, letting the
            // reply find this call's completion source.
            var newUid = Guid.NewGuid();
            var cefProcessMessage = CefProcessMessage.Create(JsRequest);

            var contextArgValue = CefDictionaryValue.Create();
            contextArgValue.SetString(IdParam, newUid.ToString());
            contextArgValue.SetString(JsCodeParam, jsCode);

            var taskCompletionSource = new TaskCompletionSource<string>();

            // The entry is added before the message is sent, so a reply handled quickly still
            // finds it instead of returning false.
            lock (lockObject)
            {
                callBackByActions.Add(newUid, taskCompletionSource);
            }

            cefProcessMessage.Arguments.SetDictionary(0, contextArgValue);
            browser.SendProcessMessage(CefProcessId.Renderer, cefProcessMessage);
            // The task completes only when SetJSCallResultIfNeeded receives a reply carrying this
            // Guid.
            return taskCompletionSource.Task;
        }

        /// <summary>
        /// Execute js-code in Render process if need.
        /// </summary>
        /// <returns><code>true</code> if execute success.</returns>
        public static bool ExecuteJSCodeFromRendererProcessIfNeeded(CefBrowser browser, CefProcessMessage message)
        {
            // A message with any other name is left alone and reported as not handled.
            if (message.Name != JsRequest)
            {
                return false;
            }

            var arguments = message.Arguments.GetDictionary(0);
            var jsCode = arguments.GetValue(JsCodeParam).GetString();
            var id = Guid.Parse(arguments.GetValue(IdParam).GetString());

            CefV8Value result;
            CefV8Exception exception;
            // If evaluation fails, the method returns false without sending a reply.
            if (!browser.GetFocusedFrame().V8Context.TryEval(jsCode, out result, out exception))
            {
                return false;
            }

            var cefProcessMessage = CefProcessMessage.Create(JsResponce);

            var contextArgValue = CefDictionaryValue.Create();
            // The request's Guid is echoed back unchanged so the browser side can match the reply.
            contextArgValue.SetString(IdParam, id.ToString());
            contextArgValue.SetString(ResultParam, result.GetStringValue());

            cefProcessMessage.Arguments.SetDictionary(0, contextArgValue);
            browser.SendProcessMessage(CefProcessId.Browser, cefProcessMessage);
            return true;
        }

        /// <summary>
        /// Set js execute result.
        /// </summary>
        /// <returns><code>true</code> if execute success.</returns>
        public bool SetJSCallResultIfNeeded(CefProcessMessage message)
        {
            if (message.Name != JsResponce)
            {
                return false;
            }

            var arguments = message.Arguments.GetDictionary(0);
            var result = arguments.GetValue(ResultParam).GetString();
            var id = Guid.Parse(arguments.GetValue(IdParam).GetString());
            lock (lockObject)
            {
                TaskCompletionSource<string> callBack;
                // An unknown Guid, such as one already completed and removed, returns false.
                if (!callBackByActions.TryGetValue(id, out callBack))
                {
                    return false;
                }

                // Completing and removing happen under the same lock, so each Guid's task is
                // completed at most once.
                callBack.SetResult(result);
                callBackByActions.Remove(id);
                return true;
            }
        }

        private readonly object lockObject = new object();
        /// <summary>
        /// Holds pending calls keyed by request Guid, with an entry added when a request is sent
        /// and removed when its reply arrives.
        /// </summary>
        private readonly Dictionary<Guid, TaskCompletionSource<string>> callBackByActions = new Dictionary<Guid, TaskCompletionSource<string>>();
    }
}
