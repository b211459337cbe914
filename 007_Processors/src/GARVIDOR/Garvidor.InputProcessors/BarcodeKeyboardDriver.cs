/*
 * Turns keyboard-wedge scanner input into barcode events. After Open hooks the thread's message
 * filter, WM_CHAR characters collect in a shared buffer, and a timer started on the first
 * character discards the buffer if no line break arrives in time. A line break submits the buffer
 * as a barcode. When a card reader is configured, buffers that start with its prefix keys and end
 * with its suffix keys are dropped as card track data. Close removes the hook.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Interop;
using JetBrains.Annotations;
using Brarovo.Framework.Common;

namespace Brarovo.Input.Processors.BarcodeDrivers
{
    internal sealed class BarcodeKeyboardDriver : BarcodeDriver
    {
        /// <summary>
        /// These masks define one encoding shared by prefix and suffix keys and buffered
        /// characters: the low byte holds the virtual key code and bit 0x0100 marks Shift, matching
        /// the Shift flag that VkKeyScan puts in its high byte.
        /// </summary>
        private const short ShiftBitMask = 0x0100;
        private const byte KeyCodeBitMask = 0x00FF;
        private const short ScanCodeBitMask = 0x01FF;

        internal BarcodeKeyboardDriver(bool configured, [NotNull] IEnumerable<int> cardReaderPrefix, [NotNull] IEnumerable<int> cardReaderSuffix, uint bufferingTimeout)
        {
            cardPrefixKeys = ConvertVirtualKeyCodesToScanCodes(cardReaderPrefix).ToArray();
            cardSuffixKeys = ConvertVirtualKeyCodesToScanCodes(cardReaderSuffix).ToArray();
            this.configured = configured;
            this.bufferingTimeout = bufferingTimeout;
        }

        // Преобразует виртуальные коды клавиш в скэн-коды и отдает список скэн-кодов.
        private static IEnumerable<short> ConvertVirtualKeyCodesToScanCodes([NotNull] IEnumerable<int> virtualKeys)
        {
            // A two-key list containing Shift is read as Shift plus one key in either order, so
            // {VK_SHIFT, 0x35} and {0x35, VK_SHIFT} both yield the single value 0x0135.
            if (virtualKeys.Count() == 2 && virtualKeys.Any(vk => vk == WinApi.VK_SHIFT))
            {
                int key = virtualKeys.Single(vk => vk != WinApi.VK_SHIFT);

                short keyScanCode = (short)(key & KeyCodeBitMask);
                yield return (short)(ShiftBitMask | keyScanCode);
                yield break;
            }

            // Otherwise Shift applies only to the next non-Shift key and is then cleared, so
            // {VK_SHIFT, 0x41, 0x42} yields 0x0141 then 0x0042, and a trailing Shift yields
            // nothing.
            bool isShiftPressed = false;
            short scancode;

            using (var vkIter = virtualKeys.GetEnumerator())
                while (vkIter.MoveNext())
                {
                    int virtualKey = vkIter.Current;
                    if (virtualKey == WinApi.VK_SHIFT)
                    {
                        isShiftPressed = true;
                        continue;
                    }

                    scancode = (short)(virtualKey & KeyCodeBitMask);
                    yield return (short)(isShiftPressed ? ShiftBitMask | scancode : scancode);
                    isShiftPressed = false;
                }
        }

        #region BarcodeDriver Impl

        private readonly BarcodeBuffer buffer = new BarcodeBuffer();
        private readonly short[] cardPrefixKeys;
        private readonly short[] cardSuffixKeys;
        private readonly bool configured;
        private readonly uint bufferingTimeout;
        private IntPtr bufferingTimer = IntPtr.Zero;

        /// <summary>
        /// Either character of the line break ends a scan; with "\r\n" the "\r" submits and the
        /// following "\n" finds an empty buffer and is ignored.
        /// </summary>
        private readonly char[] newLine = Environment.NewLine.ToCharArray();

        public override bool Enabled { get; set; }

        public override void Open()
        {
            if (Enabled)
                return;

            lock (buffer)
            {
                buffer.Size = 1024;
                buffer.Clear();
            }

            ComponentDispatcher.ThreadFilterMessage += PreprocessMessage;
            Enabled = true;
        }

        public override void Close()
        {
            if (!Enabled)
                return;

            ComponentDispatcher.ThreadFilterMessage -= PreprocessMessage;

            Enabled = false;
        }

        private void PreprocessMessage(ref MSG msg, ref bool handled)
        {
            // Messages are never marked handled, so the characters still reach the focused control
            // as ordinary typing.
            handled = false;

            // A timer with a null window posts WM_TIMER with its id in wParam; a matching id means
            // the scan did not finish within bufferingTimeout of its first character, so the
            // partial input is discarded.
            if (msg.message == WinApi.WM_TIMER && bufferingTimer != IntPtr.Zero
                && msg.wParam == bufferingTimer && msg.hwnd == IntPtr.Zero)
            {
                lock (buffer)
                    StopBuffering();
                return;
            }
            if (msg.message != WinApi.WM_CHAR)
                return;

            var c = (char)msg.wParam.ToInt32();
            if (c == '\0')
                return;

            if (Array.IndexOf(newLine, c) == -1)
            {
                lock (buffer)
                {
                    // The timer starts only on the first accepted character, so the timeout bounds
                    // the whole scan rather than the gap between characters; when Add returns
                    // false the buffered input is discarded.
                    if (buffer.Add(c))
                    {
                        if (buffer.Length == 1)
                            bufferingTimer = WinApi.SetTimer(IntPtr.Zero, IntPtr.Zero, bufferingTimeout, IntPtr.Zero);
                    }
                    else
                        StopBuffering();
                }
            }
            else
            {
                if (buffer.Length > 0)
                {
                    string barcode = null;
                    lock (buffer)
                    {
                        // Если сканер не настроен вообще, то все возможно: не нужно никакой фильтрации.
                        // А если буфер может содержать трек-данные карты, то не нужно отсылать данные с карт.
                        // Обработка буфера на наличие трек данных выполняется, только если сканер настроен,
                        // т.к.SHIFT без настройки приводит к срабатыванию команды буферизации.
                        if (!CanBufferContainCardTrack())
                            barcode = new string(buffer.Data, 0, buffer.Length);
                        // Buffering stops whether or not a barcode was built, so card track data
                        // is cleared as well.
                        StopBuffering();
                    }
                    if (!string.IsNullOrEmpty(barcode))
                        OnBarcodeScanned("<KeyboardDriver/>", barcode);
                }
            }
        }

        private void StopBuffering()
        {
            WinApi.KillTimer(IntPtr.Zero, bufferingTimer);
            ResetBuffering();
        }

        private void ResetBuffering()
        {
            buffer.Clear();
            bufferingTimer = IntPtr.Zero;
        }

        private bool CanBufferContainCardTrack()
        {
            // Кардридер не настроен - все что угодно может быть в буфере. Мы не можем точно судить о треке.
            if (!configured)
                return false;

            if (buffer.Length < cardPrefixKeys.Length + cardSuffixKeys.Length)
                return false;

            for (int i = 0; i < cardPrefixKeys.Length; i++)
                if (GetScanCodeByChar(buffer.Data[i]) != cardPrefixKeys[i])
                    return false;

            // j walks the tail of the buffer: for 10 characters and a 2-key suffix it checks
            // positions 8 and 9.
            for (int i = 0, j = buffer.Length - cardSuffixKeys.Length; i < cardSuffixKeys.Length; i++, j++)
                if (GetScanCodeByChar(buffer.Data[j]) != cardSuffixKeys[i])
                    return false;
            return true;
        }

        private static short GetScanCodeByChar(char c)
        {
            // The mask keeps the key code from the low byte and only the Shift flag from the high
            // byte, so other modifiers do not affect the match.
            return (short)(WinApi.VkKeyScan(c) & ScanCodeBitMask);
        }

        #endregion

    }
}
