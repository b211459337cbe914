/*
 * Recognizes a card from keyboard WM_CHAR messages. Characters are matched against the configured
 * prefix and collected until the configured suffix appears. The text between prefix and suffix,
 * filtered to acceptable track 2 characters, becomes the card. Every handled message is also
 * recorded in cardBuffer, so if the input turns out not to be a card, ResendBuffer replays those
 * messages to the thread's dispatcher. The returned result tells the caller whether to start the
 * timer, keep swallowing input, replay the buffer or take the card.
 */
namespace Brarovo.Input.Processors
{
    using System.Windows.Interop;
    using System.Collections.Generic;
    using System.Text;

    /// <summary> Считывание карт по символьным сообщениям клавиатуры
    /// 
    /// </summary>
    internal class UnicodeMessageProcessor : KeyboardMessageProcessor
    {
        #region Fields

        /// <summary>
        /// Holds the matched prefix characters followed by every later character, so the prefix
        /// sits at its start and the suffix is checked at its end.
        /// </summary>
        private readonly List<char> charBuffer = new List<char>();

        /// <summary>
        /// Index in cardPrefix of the next character to match.
        /// </summary>
        private int cardPrefixIdx;

        #endregion

        #region Overrides

        public override KeyboardProcessResult ProcessMessage(MSG msg)
        {
            switch (msg.message)
            {
                case NativeMethods.WM_CHAR:
                    cardBuffer.Add(msg);
                    return CheckNewChar((char)msg.wParam);
                case NativeMethods.WM_KEYDOWN:
                    if (IsAbortKey(msg.wParam))
                    {
                        return KeyboardProcessResult.RESEND_BUFFER;
                    }

                    // Enter is recorded and checked as '\n', so it can end an incomplete read and
                    // cause a replay.
                    if ((int)msg.wParam == 13)
                    {
                        cardBuffer.Add(msg);
                        return CheckNewChar('\n');
                    }

                    return KeyboardProcessResult.MESSAGE_NOT_HANDLED;
            }

            return KeyboardProcessResult.MESSAGE_NOT_HANDLED;
        }

        public override void ResendBuffer()
        {
            // Reset(true) replays the recorded messages through ComponentDispatcher before
            // clearing them.
            ResetCard();
            Reset(true);
        }

        #endregion

        #region Private methods

        private void Reset(bool resend)
        {
            Reset();
            charBuffer.Clear();
            cardPrefixIdx = 0;

            if (resend)
            {
                foreach (var msg in cardBuffer)
                {
                    var m = msg;
                    ComponentDispatcher.RaiseThreadMessage(ref m);
                }
            }

            cardBuffer.Clear();
        }

        private KeyboardProcessResult CheckNewChar(char key)
        {
            // With no suffix configured a card can never complete, so every character is handed
            // back.
            if (cardSuffix.Count == 0)
            {
                return KeyboardProcessResult.RESEND_BUFFER_HANDLED;
            }

            if (!cardPrefixMode)
            {
                // Once the whole prefix has matched, this character falls through to the
                // collection block below; with an empty prefix this happens on the first
                // character.
                if (cardPrefixIdx == cardPrefix.Count)
                {
                    cardPrefixMode = true;
                }
                else if (key == cardPrefix[cardPrefixIdx++])
                {
                    charBuffer.Add(key);
                    if (!timerStarted)
                    {
                        timerStarted = true;
                        return KeyboardProcessResult.START_TIMER;
                    }
                    return KeyboardProcessResult.MESSAGE_HANDLED;
                }
                else
                {
                    return KeyboardProcessResult.RESEND_BUFFER_HANDLED;
                }
            }

            if (cardPrefixMode)
            {
                charBuffer.Add(key);

                // Example with prefix ";" and suffix "?": after ";123?" the buffer holds 5 chars,
                // its last matches "?", and indices 1 to 3 give the card "123".
                if (charBuffer.Count >= cardSuffix.Count + cardPrefix.Count)
                {
                    var result = true;
                    for (int i = 0; i < cardSuffix.Count; i++)
                    {
                        if (charBuffer[charBuffer.Count - cardSuffix.Count + i] != cardSuffix[i])
                        {
                            result = false;
                            break;
                        }
                    }

                    if (result)
                    {
                        var track2 = new StringBuilder(charBuffer.Count);
                        for (int i = cardPrefix.Count; i < charBuffer.Count - cardSuffix.Count; i++)
                        {
                            var ch = charBuffer[i];
                            if (IsAcceptableTrack2Char(ch))
                            {
                                track2.Append(ch);
                            }
                        }

                        card = track2.ToString();

                        // Clears state without replaying, because the recorded keys made up the
                        // card.
                        Reset(false);

                        return KeyboardProcessResult.CARD_RECEIVED;
                    }
                }

                // A line end before the suffix ends the attempt and hands the collected input
                // back.
                if (key == '\n')
                {
                    return KeyboardProcessResult.RESEND_BUFFER_HANDLED;
                }

                if (!timerStarted)
                {
                    timerStarted = true;
                    return KeyboardProcessResult.START_TIMER;
                }
                return KeyboardProcessResult.MESSAGE_HANDLED;
            }

            return KeyboardProcessResult.RESEND_BUFFER_HANDLED;
        }

        #endregion
    }
}
