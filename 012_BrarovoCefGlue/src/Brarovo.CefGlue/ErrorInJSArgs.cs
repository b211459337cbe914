using System;

namespace Brarovo.CefGlue
{
    /// <summary>Аргументы с перехваченными ошибками js</summary>
    public sealed class ErrorInJSArgs : EventArgs
    {
        /// <summary>Аргументы с перехваченными ошибками js</summary>
        /// <param name="errorText">Текст ошибки</param>
        public ErrorInJSArgs(string errorText)
        {
            ErrorText = errorText;
        }

        /// <summary>Текст ошибки</summary>
        public string ErrorText { get; private set; }
    }
}
