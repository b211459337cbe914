// Stand-in for the event arguments of Xilium.CefGlue.WindowsForms.CefWebBrowser.
using System;

namespace Xilium.CefGlue.WindowsForms
{
    /// <summary>A popup is about to open; Handled cancels it.</summary>
    public class BeforePopupEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    /// <summary>A console message of the page.</summary>
    public class ConsoleMessageEventArgs : EventArgs
    {
        internal ConsoleMessageEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }

    /// <summary>A load failure.</summary>
    public class LoadErrorEventArgs : EventArgs
    {
        internal LoadErrorEventArgs(CefErrorCode errorCode, string errorText)
        {
            ErrorCode = errorCode;
            ErrorText = errorText;
        }

        public CefErrorCode ErrorCode { get; private set; }

        public string ErrorText { get; private set; }
    }
}
