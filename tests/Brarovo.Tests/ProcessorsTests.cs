using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Windows.Forms;
using System.Windows.Interop;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Front;
using Brarovo.Input.Processors;
using Xunit;

namespace Brarovo.Tests
{
    /// <summary>
    /// Обработчики устройств ввода (часть 007), которым сообщения потока приходят через ComponentDispatcher
    /// </summary>
    public class ProcessorsTests
    {
        private static ICardReaderConfig Config(params string[] settings)
        {
            var values = new NameValueCollection();
            foreach (var setting in settings)
            {
                var parts = setting.Split('=');
                values[parts[0]] = parts[1];
            }
            return new AppSettingsCardReaderConfig(values);
        }

        private static void Send(int message, int wParam)
        {
            var msg = new MSG { message = message, wParam = new IntPtr(wParam) };
            ComponentDispatcher.RaiseThreadMessage(ref msg);
        }

        // Нажатия клавиш, как их передаёт клавиатурный считыватель: Shift, клавиша, символ, отпускание клавиши, затем Shift
        private static void TypeKeys(string text)
        {
            foreach (var c in text)
            {
                var scan = c == '\r' ? 13 : WinApi.VkKeyScan(c);
                var shift = (scan & 0x100) != 0;
                if (shift)
                {
                    Send(WinApi.WM_KEYDOWN, WinApi.VK_SHIFT);
                }
                Send(WinApi.WM_KEYDOWN, scan & 0xFF);
                Send(WinApi.WM_CHAR, c);
                Send(WinApi.WM_KEYUP, scan & 0xFF);
                if (shift)
                {
                    Send(WinApi.WM_KEYUP, WinApi.VK_SHIFT);
                }
            }
        }

        private static void TypeChars(string text)
        {
            foreach (var c in text)
            {
                Send(WinApi.WM_CHAR, c);
            }
        }

        private static Processor Start(Processor processor, ICardReaderConfig config, List<MagnetTrackData> read, List<object> failed)
        {
            processor.CardRollSucceeded += (sender, e) => read.Add(e.Value);
            processor.CardRollFailed += (sender, e) => failed.Add(e.Value);
            Assert.True(processor.CheckIsActive(config));
            processor.Configurate(config);
            processor.Attach();
            processor.Claim();
            return processor;
        }

        [Fact]
        public void KeyboardCardReaderReadsTrackAndReportsTimedOutSwipe()
        {
            var read = new List<MagnetTrackData>();
            var failed = new List<object>();
            // Префикс ';' - нажатие клавиши 186; суффикс '?' - отпускание '/' (191) и Shift (16)
            var config = Config("IsUnicode=false", "CardReaderPrefix=186", "CardReaderSuffix=191,16", "Timeout=100");
            var processor = Start(new KeysProcessor(), config, read, failed);
            try
            {
                TypeKeys(";1234567890=4912?\r");
                Assert.Equal("1234567890=4912", Assert.Single(read).Track2);

                TypeKeys(";12");
                var wait = Stopwatch.StartNew();
                while (failed.Count == 0 && wait.ElapsedMilliseconds < 3000)
                {
                    Application.DoEvents();
                }
                Assert.Equal("Таймаут считывания карты", Assert.Single(failed));
                Assert.Single(read);
            }
            finally
            {
                processor.Release();
                processor.Detach();
            }
        }

        [Fact]
        public void KeyboardBarcodeScannerReadsCodeEndedByEnter()
        {
            var read = new List<MagnetTrackData>();
            var processor = Start(new BarcodeProcessor(), Config("UseKeyboardBarcodeScaner=true", "Timeout=1000"), read, new List<object>());
            try
            {
                TypeChars("4600000000007\r");
                var barcode = Assert.Single(read);
                Assert.Equal("4600000000007", barcode.Track2);
                Assert.Equal("<KeyboardDriver/>", barcode.Track3);
            }
            finally
            {
                processor.Detach();
            }
        }

        [Fact]
        public void KeyboardBarcodeScannerSkipsCardTrackWithMultiKeyPrefix()
        {
            var read = new List<MagnetTrackData>();
            // Дорожка карты начинается клавишами '1', '2' и кончается '9'
            var config = Config("UseKeyboardBarcodeScaner=true", "Configured=true", "CardReaderPrefix=49,50", "CardReaderSuffix=57", "Timeout=1000");
            var processor = Start(new BarcodeProcessor(), config, read, new List<object>());
            try
            {
                TypeChars("1234569\r");
                TypeChars("7654321\r");
                Assert.Equal("7654321", Assert.Single(read).Track2);
            }
            finally
            {
                processor.Detach();
            }
        }
    }
}
