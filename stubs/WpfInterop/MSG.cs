// Stands in for System.Windows.Interop.MSG of WPF's WindowsBase: a thread message as the message loop hands it over
// (the layout of the Win32 MSG, so that it can be passed to user32).
using System;

namespace System.Windows.Interop
{
    /// <summary>
    /// Сообщение потока (окно, код сообщения и его параметры)
    /// </summary>
    public struct MSG
    {
        public IntPtr hwnd;
        public int message;
        public IntPtr wParam;
        public IntPtr lParam;
        public int time;
        public int pt_x;
        public int pt_y;
    }
}
