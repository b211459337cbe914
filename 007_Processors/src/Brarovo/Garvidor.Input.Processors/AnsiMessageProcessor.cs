/*
 * Separates keystrokes typed by a keyboard-wedge card reader from ordinary typing by matching key
 * messages against a configured prefix and suffix. ProcessMessage sends key-down and key-up
 * messages to CheckNewKey. CheckNewKey buffers the raw MSGs in the inherited cardBuffer while a
 * prefix or card is being read. Its result tells the caller to start a timer, keep swallowing
 * keys, replay the buffer or take the finished card. A replay goes through ResendBuffer and Reset,
 * which feed the buffered messages back with a simulated Shift state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Interop;

using Brarovo.Framework.Common;

namespace Brarovo.Input.Processors
{
    class AnsiMessageProcessor : KeyboardMessageProcessor
    {
        /// <summary>
        /// Key codes from key-up messages seen in card mode, Enter excluded; when Enter is
        /// released, the last cardSuffix.Count entries are compared with the suffix.
        /// </summary>
        private readonly List<int> charBuffer = new List<int>();

        /// <summary>
        /// Index of the next expected key in cardPrefix; it advances on each prefix key-down, and
        /// reaching cardPrefix.Count means the whole prefix was seen.
        /// </summary>
        private int cardPrefixIdx;

        /// <summary>
        /// Both arrays hold one byte per virtual key, the layout GetKeyboardState and
        /// SetKeyboardState use; state keeps the real snapshot and newState the emulated one.
        /// </summary>
        private readonly byte[] newState = new byte[256];
        private readonly byte[] state = new byte[256];

        public override KeyboardProcessResult ProcessMessage(MSG msg)
        {
            switch ((int)msg.message)
            {
                case WinApi.WM_KEYDOWN:
                    #region Abort Key
                    // A key that cannot belong to card data (see IsAbortKey) ends any capture:
                    // with messages already buffered the caller is asked to replay and repost
                    // them, otherwise the key passes through.
                    if (IsAbortKey(msg.wParam))
                    {
                        if (cardBuffer.Count > 0)
                        {
                            return KeyboardProcessResult.RESEND_BUFFER_REPOST;
                        }
                        else
                        {
                            return KeyboardProcessResult.MESSAGE_NOT_HANDLED;
                        }
                    }
                    #endregion
                    else if (msg.wParam.ToInt32() == 13 && cardBuffer.Count == 0)
                    {
                        // Enter with nothing buffered is ordinary input, so it is never captured
                        // as the start of a card.
                        return KeyboardProcessResult.MESSAGE_NOT_HANDLED;
                    }

                    return CheckNewKey(true, msg.wParam.ToInt32(), msg);
                case WinApi.WM_KEYUP:
                    // As on key-down, an Enter released with nothing buffered is left to normal
                    // processing.
                    if (msg.wParam.ToInt32() == 13 && cardBuffer.Count == 0)
                    {
                        return KeyboardProcessResult.MESSAGE_NOT_HANDLED;
                    }

                    return CheckNewKey(false, msg.wParam.ToInt32(), msg);
                default:
                    return KeyboardProcessResult.MESSAGE_NOT_HANDLED;
            }
        }

        public override void ResendBuffer()
        {
            // The previous card is cleared first; Reset(true) then replays cardBuffer and empties
            // it.
            ResetCard();

            Reset(true);
        }

        //--------------------------------

        private void Reset(bool resend)
        {
            base.Reset();

            charBuffer.Clear();
            cardPrefixIdx = 0;

            if (resend)
            {
                BeginShiftEmulation();

                foreach (MSG m in cardBuffer)
                {
                    // A foreach variable cannot be passed by ref, so a copy is handed to
                    // RaiseThreadMessage and TranslateMessage.
                    MSG mCopy = m;

                    // Enter messages (code 13) are posted back to their window's queue instead of
                    // being processed inline.
                    if (m.wParam.ToInt32() == 13)
                    {
                        WinApi.PostMessage(m.hwnd, m.message, m.wParam, m.lParam);
                    }
                    else if (!ComponentDispatcher.RaiseThreadMessage(ref mCopy))
                    {
                        // Shift (code 16) is replayed by changing the emulated keyboard state, so
                        // keys translated afterwards follow the Shift presses that were typed.
                        if (m.wParam.ToInt32() == 16)
                        {
                            EmulateShift(m.message == WinApi.WM_KEYDOWN);
                        }
                        else if (!WinApi.TranslateMessage(ref mCopy))
                        {
                            // DispatchMessage is called only when TranslateMessage returns false
                            // for the message.
                            WinApi.DispatchMessage(ref mCopy);
                        }
                    }
                }

                EndShiftEmulation();
            }

            // Runs whether or not a replay happened, so neither a received card nor an aborted
            // capture leaves stale messages.
            cardBuffer.Clear();
        }

        private KeyboardProcessResult CheckNewKey(bool keydown, int key, MSG msg)
        {
            // With no suffix configured, card detection is off, and every key asks the caller to
            // replay what was buffered.
            if (cardSuffix.Count == 0)
            {
                return KeyboardProcessResult.RESEND_BUFFER;
            }

            if (!cardPrefixMode && keydown)
            {
                // Prefix complete: switching mode here lets the current key fall through to the
                // card branch below. Example with prefix A,B: key-down A sets the index to 1 and
                // returns START_TIMER, B sets it to 2 and returns MESSAGE_HANDLED, and the next
                // key-down C turns on card mode and is buffered as card data.
                if (cardPrefixIdx == cardPrefix.Count)
                {
                    cardPrefixMode = true;
                }
                else
                {
                    // The index advances even on a mismatch; Reset returns it to 0. A wrong key
                    // ends the capture, and a wrong Enter asks for the repost variant.
                    if (key != cardPrefix[cardPrefixIdx++])
                    {
                        if (key != 13)
                        {
                            return KeyboardProcessResult.RESEND_BUFFER;
                        }
                        return KeyboardProcessResult.RESEND_BUFFER_REPOST;
                    }

                    cardBuffer.Add(msg);

                    // Only the first matched key starts the timer; later ones just report that
                    // they were taken.
                    if (!timerStarted)
                    {
                        timerStarted = true;
                        return KeyboardProcessResult.START_TIMER;
                    }

                    return KeyboardProcessResult.MESSAGE_HANDLED;
                }
            }

            // Key-ups during a partly matched prefix are buffered too, so a replay reproduces
            // complete key presses.
            if (!cardPrefixMode && timerStarted && !keydown)
            {
                cardBuffer.Add(msg);
                return KeyboardProcessResult.MESSAGE_HANDLED;
            }

            if (cardPrefixMode)
            {
                cardBuffer.Add(msg);

                if (!keydown)
                {
                    // Card characters are collected on key-up as raw key codes; Shift releases are
                    // stored as well and dropped later by IsAcceptableTrack2Char.
                    if (key != 13)
                    {
                        charBuffer.Add(key);
                    }
                    else
                    {
                        // Example: with suffix X,Y, charBuffer d1,d2,X,Y compares positions 2 and
                        // 3 with the suffix, and on a match the card is built from d1 and d2.
                        if (charBuffer.Count >= cardSuffix.Count)
                        {
                            bool states = true;

                            for (int i = 0; i < cardSuffix.Count; i++)
                            {
                                if (charBuffer[charBuffer.Count - cardSuffix.Count + i] != cardSuffix[i])
                                {
                                    states = false;
                                    break;
                                }
                            }

                            if (states)
                            {
                                var sb = new StringBuilder(charBuffer.Count);

                                // Only the part before the suffix is used, and codes that are not
                                // letters, digits, '=' or 187 are skipped.
                                for (int i = 0; i < charBuffer.Count - cardSuffix.Count; i++)
                                {
                                    var c = (char)charBuffer[i];

                                    if (IsAcceptableTrack2Char(c))
                                        sb.Append(c);
                                }

                                card = sb.ToString();

                                // Clears state without replaying, since the buffered keys made up
                                // the card.
                                Reset(false);

                                return KeyboardProcessResult.CARD_RECEIVED;
                            }
                        }

                        // Enter without a matching suffix: the buffer is replayed and the Enter
                        // itself counts as handled.
                        return KeyboardProcessResult.RESEND_BUFFER_HANDLED;
                    }
                }

                if (!timerStarted)
                {
                    timerStarted = true;
                    return KeyboardProcessResult.START_TIMER;
                }

                return KeyboardProcessResult.MESSAGE_HANDLED;
            }

            // Reached only by key-ups arriving before any prefix key matched; they are left alone.
            return KeyboardProcessResult.MESSAGE_NOT_HANDLED;
        }

        private void BeginShiftEmulation()
        {
            // Saves the real keyboard state and installs a copy with Shift released, so replay
            // starts unshifted.
            WinApi.GetKeyboardState(state);
            state.CopyTo(newState, 0);
            newState[WinApi.VK_SHIFT] = 0;
            WinApi.SetKeyboardState(newState);
        }

        private void EmulateShift(bool press)
        {
            // 0x80 is the high bit that marks a key as down in a keyboard-state array.
            newState[WinApi.VK_SHIFT] = press ? (byte)0x80 : (byte)0;
            WinApi.SetKeyboardState(newState);
        }

        private void EndShiftEmulation()
        {
            WinApi.SetKeyboardState(state);
        }
    }
}
