using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Interop;

namespace Brarovo.Framework.Common
{
    /// <summary>
    /// Функции user32 для разбора клавиатурного ввода. В Windows это вызовы user32. В других системах (Mono)
    /// сообщения потока идут через цикл сообщений WinForms: таймеры - через таймеры WinForms, отправленное сообщение
    /// (PostMessage, WM_CHAR из TranslateMessage) в очереди потока передаётся фильтрам ComponentDispatcher и, если они
    /// его не обработали, в TranslateMessage; оконная процедура недоступна (DispatchMessage ничего не делает);
    /// состояние клавиатуры хранится здесь, символы и коды клавиш - по американской раскладке.
    /// </summary>
    public static class WinApi
    {
        public const int WM_KEYFIRST = 0x100;
        public const int WM_KEYDOWN = 0x100;
        public const int WM_KEYUP = 0x101;
        public const int WM_CHAR = 0x102;
        public const int WM_TIMER = 0x113;
        public const int VK_SHIFT = 0x10;

        private const short ShiftFlag = 0x100;

        // Символы американской раскладки без Shift и с Shift и коды их клавиш
        private const string UnshiftedChars = "`1234567890-=[]\\;',./ \r";
        private const string ShiftedChars = "~!@#$%^&*()_+{}|:\"<>?";
        private static readonly byte[] CharKeys =
        {
            0xC0, 0x31, 0x32, 0x33, 0x34, 0x35, 0x36, 0x37, 0x38, 0x39, 0x30, 0xBD, 0xBB, 0xDB, 0xDD, 0xDC, 0xBA, 0xDE,
            0xBC, 0xBE, 0xBF, 0x20, 0x0D
        };

        private static readonly bool IsWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;
        private static readonly byte[] keyboardState = new byte[256];
        private static readonly Dictionary<IntPtr, System.Windows.Forms.Timer> timers = new Dictionary<IntPtr, System.Windows.Forms.Timer>();
        private static int lastTimerId;

        public static bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            if (IsWindows)
            {
                return User32.PostMessage(hWnd, msg, wParam, lParam);
            }

            var queue = SynchronizationContext.Current;
            if (queue == null)
            {
                return false;
            }
            var posted = new MSG { hwnd = hWnd, message = msg, wParam = wParam, lParam = lParam };
            queue.Post(state =>
            {
                if (!ComponentDispatcher.RaiseThreadMessage(ref posted))
                {
                    TranslateMessage(ref posted);
                }
            }, null);
            return true;
        }

        /// <summary>
        /// Для нажатия клавиши символа отправить WM_CHAR с этим символом (с учётом Shift в состоянии клавиатуры)
        /// </summary>
        public static bool TranslateMessage(ref MSG msg)
        {
            if (IsWindows)
            {
                return User32.TranslateMessage(ref msg);
            }

            if (msg.message != WM_KEYDOWN)
            {
                return false;
            }
            var key = msg.wParam.ToInt32();
            var shift = (keyboardState[VK_SHIFT] & 0x80) != 0;
            char ch;
            if (key >= 'A' && key <= 'Z')
            {
                ch = shift ? (char)key : char.ToLowerInvariant((char)key);
            }
            else
            {
                var index = key > 0xFF ? -1 : Array.IndexOf(CharKeys, (byte)key);
                if (index < 0 || (shift && index >= ShiftedChars.Length))
                {
                    return false;
                }
                ch = shift ? ShiftedChars[index] : UnshiftedChars[index];
            }
            return PostMessage(msg.hwnd, WM_CHAR, new IntPtr(ch), msg.lParam);
        }

        public static IntPtr DispatchMessage(ref MSG msg)
        {
            return IsWindows ? User32.DispatchMessage(ref msg) : IntPtr.Zero;
        }

        /// <summary>
        /// Таймер потока: пока он не остановлен, каждые elapse мс потоку приходит WM_TIMER (hwnd 0, wParam - номер таймера)
        /// </summary>
        public static IntPtr SetTimer(IntPtr hWnd, IntPtr nIDEvent, uint uElapse, IntPtr lpTimerFunc)
        {
            if (IsWindows)
            {
                return User32.SetTimer(hWnd, nIDEvent, uElapse, lpTimerFunc);
            }

            var id = new IntPtr(Interlocked.Increment(ref lastTimerId));
            var timer = new System.Windows.Forms.Timer { Interval = (int)Math.Max(1, Math.Min(uElapse, int.MaxValue)) };
            timer.Tick += (sender, e) =>
            {
                var msg = new MSG { message = WM_TIMER, wParam = id };
                ComponentDispatcher.RaiseThreadMessage(ref msg);
            };
            lock (timers)
            {
                timers[id] = timer;
            }
            timer.Start();
            return id;
        }

        public static bool KillTimer(IntPtr hWnd, IntPtr uIDEvent)
        {
            if (IsWindows)
            {
                return User32.KillTimer(hWnd, uIDEvent);
            }

            System.Windows.Forms.Timer timer;
            lock (timers)
            {
                if (!timers.TryGetValue(uIDEvent, out timer))
                {
                    return false;
                }
                timers.Remove(uIDEvent);
            }
            timer.Dispose();
            return true;
        }

        public static bool GetKeyboardState(byte[] lpKeyState)
        {
            if (IsWindows)
            {
                return User32.GetKeyboardState(lpKeyState);
            }

            lock (keyboardState)
            {
                keyboardState.CopyTo(lpKeyState, 0);
            }
            return true;
        }

        public static bool SetKeyboardState(byte[] lpKeyState)
        {
            if (IsWindows)
            {
                return User32.SetKeyboardState(lpKeyState);
            }

            lock (keyboardState)
            {
                Array.Copy(lpKeyState, keyboardState, keyboardState.Length);
            }
            return true;
        }

        /// <summary>
        /// Код клавиши символа (младший байт) и Shift (0x100); -1, если символа нет в раскладке
        /// </summary>
        public static short VkKeyScan(char ch)
        {
            if (IsWindows)
            {
                return User32.VkKeyScan(ch);
            }

            if (ch >= 'A' && ch <= 'Z')
            {
                return (short)(ShiftFlag | ch);
            }
            if (ch >= 'a' && ch <= 'z')
            {
                return (short)char.ToUpperInvariant(ch);
            }
            var index = UnshiftedChars.IndexOf(ch);
            if (index >= 0)
            {
                return CharKeys[index];
            }
            index = ShiftedChars.IndexOf(ch);
            return index >= 0 ? (short)(ShiftFlag | CharKeys[index]) : (short)-1;
        }

        private static class User32
        {
            [DllImport("user32.dll")]
            public static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

            [DllImport("user32.dll")]
            public static extern bool TranslateMessage(ref MSG msg);

            [DllImport("user32.dll")]
            public static extern IntPtr DispatchMessage(ref MSG msg);

            [DllImport("user32.dll")]
            public static extern IntPtr SetTimer(IntPtr hWnd, IntPtr nIDEvent, uint uElapse, IntPtr lpTimerFunc);

            [DllImport("user32.dll")]
            public static extern bool KillTimer(IntPtr hWnd, IntPtr uIDEvent);

            [DllImport("user32.dll")]
            public static extern bool GetKeyboardState(byte[] lpKeyState);

            [DllImport("user32.dll")]
            public static extern bool SetKeyboardState(byte[] lpKeyState);

            [DllImport("user32.dll", CharSet = CharSet.Unicode)]
            public static extern short VkKeyScan(char ch);
        }
    }
}
