// Stand-in for Xilium.CefGlue.Wrapper.CefMessageRouterConfig and CefMessageRouterRendererSide (the renderer half of
// CEF's message router): it binds window.cefQuery(request) into each new context; a call sends the request to the
// browser process as a "cefQuery" process message, where only a browser-side router would answer it.
using Jint.Native;
using Jint.Runtime;
using Jint.Runtime.Interop;

namespace Xilium.CefGlue.Wrapper
{
    /// <summary>Configuration of the message router.</summary>
    public class CefMessageRouterConfig
    {
    }

    /// <summary>Render process side of the message router.</summary>
    public class CefMessageRouterRendererSide
    {
        private const string QueryFunction = "cefQuery";

        public CefMessageRouterRendererSide(CefMessageRouterConfig config)
        {
        }

        public void OnContextCreated(CefBrowser browser, CefFrame frame, CefV8Context context)
        {
            context.Engine.SetValue(QueryFunction, new ClrFunction(context.Engine, QueryFunction, (thisObject, arguments) =>
            {
                var message = CefProcessMessage.Create(QueryFunction);
                var request = CefDictionaryValue.Create();
                request.SetString("request", arguments.Length > 0 ? TypeConverter.ToString(arguments[0]) : string.Empty);
                message.Arguments.SetDictionary(0, request);
                return browser.SendProcessMessage(CefProcessId.Browser, message);
            }));
        }

        public void OnContextReleased(CefBrowser browser, CefFrame frame, CefV8Context context)
        {
        }
    }
}
