// Stand-in for Xilium.CefGlue.CefV8Context, CefV8Value and CefV8Exception (V8, Chromium's JavaScript engine).
// A context is a Jint engine with `window` (the global object) and `console`, whose calls reach the browser's
// ConsoleMessage as Chromium's do. An uncaught error in a page's script goes to window.onerror and to the console.
using System;
using System.Linq;

using Jint;
using Jint.Native;
using Jint.Native.Function;
using Jint.Runtime;
using Jint.Runtime.Interop;

namespace Xilium.CefGlue
{
    /// <summary>JavaScript context of a frame's document.</summary>
    public sealed class CefV8Context
    {
        private static readonly string[] ConsoleFunctions = { "log", "info", "warn", "error", "debug" };

        private readonly Engine engine = new Engine();
        private readonly CefFrame frame;

        internal CefV8Context(CefFrame frame)
        {
            this.frame = frame;
            var console = new JsObject(engine);
            foreach (var name in ConsoleFunctions)
            {
                console.Set(name, new ClrFunction(engine, name, (thisObject, arguments) =>
                {
                    ToConsole(string.Join(" ", arguments.Select(TypeConverter.ToString)));
                    return JsValue.Undefined;
                }));
            }
            engine.SetValue("console", console);
            engine.SetValue("window", engine.Global);
        }

        internal Engine Engine
        {
            get { return engine; }
        }

        /// <summary>Evaluates the code; on an uncaught error gives the exception and returns false.</summary>
        public bool TryEval(string code, out CefV8Value returnValue, out CefV8Exception exception)
        {
            try
            {
                returnValue = new CefV8Value(engine.Evaluate(code));
                exception = null;
                return true;
            }
            catch (JavaScriptException ex)
            {
                returnValue = null;
                exception = new CefV8Exception("Uncaught " + TypeConverter.ToString(ex.Error));
                return false;
            }
        }

        /// <summary>Runs a script of the page.</summary>
        internal void RunPageScript(string code)
        {
            CefV8Value value;
            CefV8Exception exception;
            if (TryEval(code, out value, out exception))
            {
                return;
            }

            var onerror = engine.Global.Get("onerror");
            if (onerror is Function)
            {
                engine.Invoke(onerror, exception.Message);
            }
            ToConsole(exception.Message);
        }

        private void ToConsole(string message)
        {
            var control = frame.Browser.Control;
            CefRuntime.PostUi(control, () => control.RaiseConsoleMessage(message));
        }
    }

    /// <summary>A JavaScript value.</summary>
    public sealed class CefV8Value
    {
        private readonly JsValue value;

        internal CefV8Value(JsValue value)
        {
            this.value = value;
        }

        /// <summary>The value as a string (JavaScript's String(value)); null for undefined and null.</summary>
        public string GetStringValue()
        {
            return value.IsUndefined() || value.IsNull() ? null : TypeConverter.ToString(value);
        }
    }

    /// <summary>An uncaught JavaScript exception.</summary>
    public sealed class CefV8Exception
    {
        internal CefV8Exception(string message)
        {
            Message = message;
        }

        /// <summary>Text as Chromium reports it ("Uncaught ReferenceError: …").</summary>
        public string Message { get; private set; }
    }
}
