using System;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace Brarovo.Framework.Common
{
    /// <summary>
    /// Функции user32 для разбора клавиатурного ввода (только Windows)
    /// </summary>
    public static class WinApi
    {
        public const int WM_KEYFIRST = 0x100;
        public const int WM_KEYDOWN = 0x100;
        public const int WM_KEYUP = 0x101;
        public const int WM_CHAR = 0x102;
        public const int WM_TIMER = 0x113;
        public const int VK_SHIFT = 0x10;

        [DllImport("user32.dll")]
        public static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern bool TranslateMessage(ref MSG msg);

        [DllImport("user32.dll")]
        public static extern IntPtr DispatchMessage(ref MSG msg);

        /// <summary>
        /// Таймер потока: пока он не остановлен, каждые uElapse мс потоку приходит WM_TIMER (hwnd 0, wParam - номер таймера)
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr SetTimer(IntPtr hWnd, IntPtr nIDEvent, uint uElapse, IntPtr lpTimerFunc);

        [DllImport("user32.dll")]
        public static extern bool KillTimer(IntPtr hWnd, IntPtr uIDEvent);

        [DllImport("user32.dll")]
        public static extern bool GetKeyboardState(byte[] lpKeyState);

        [DllImport("user32.dll")]
        public static extern bool SetKeyboardState(byte[] lpKeyState);

        /// <summary>
        /// Код клавиши символа (младший байт) и Shift (0x100); -1, если символа нет в раскладке
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern short VkKeyScan(char ch);
    }
}
