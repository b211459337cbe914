// Stands in for System.Windows.Interop.ComponentDispatcher of WPF's WindowsBase: the message loop of a thread raises each
// message through ThreadFilterMessage before dispatching it; a handler that sets handled keeps it from the window.
using System;

namespace System.Windows.Interop
{
    public delegate void ThreadMessageEventHandler(ref MSG msg, ref bool handled);

    /// <summary>
    /// Фильтры сообщений потока; у каждого потока свой список обработчиков
    /// </summary>
    public static class ComponentDispatcher
    {
        [ThreadStatic]
        private static ThreadMessageEventHandler threadFilterMessage;

        public static event ThreadMessageEventHandler ThreadFilterMessage
        {
            add { threadFilterMessage += value; }
            remove { threadFilterMessage -= value; }
        }

        /// <summary>
        /// Передать сообщение фильтрам текущего потока; true - сообщение обработано и окну не передаётся
        /// </summary>
        public static bool RaiseThreadMessage(ref MSG msg)
        {
            var handled = false;
            var handler = threadFilterMessage;
            if (handler != null)
            {
                handler(ref msg, ref handled);
            }
            return handled;
        }
    }
}
