/*
 * Shared state and helpers for keyboard card-reader processors: the configured prefix and suffix
 * key codes, the buffered messages, the decoded card, and the flags that subclasses clear through
 * Reset.
 */
using System;
using System.Collections.Generic;
using System.Windows.Interop;

using Brarovo.Framework.Common;

namespace Brarovo.Input.Processors
{
    public abstract class KeyboardMessageProcessor
    {
        protected bool cardPrefixMode;
        protected bool timerStarted;

        public abstract void ResendBuffer();

        public abstract KeyboardProcessResult ProcessMessage(MSG msg);

        public void SetupPrefixAndSuffix(List<int> prefix, List<int> suffix)
        {
            cardPrefix.Set(prefix);
            cardSuffix.Set(suffix);
        }

        public String Card
        {
            // Key code 187 cast to char is '»', which IsAcceptableTrack2Char keeps, so it is
            // turned into '=' here.
            get { return card.Replace('»', '='); }
        }

        public void ResetCard()
        {
            card = String.Empty;
        }

        protected void Reset()
        {
            cardPrefixMode = false;
            timerStarted = false;
        }

        public static bool IsAbortKey(IntPtr key)
        {
            int keyCode = key.ToInt32();
            // A key is an abort key when its code, read as a character, is neither letter nor
            // digit and is not one of the listed codes that may occur in card data.
            return !Char.IsLetterOrDigit((char)key.ToInt32()) &&
                keyCode != 13 && // Enter
                keyCode != 187 && // =
                keyCode != 16 && // SHIFT
                keyCode != 191 && // /
                keyCode != 188 && // ,
                keyCode != 190; // .
        }

        #region Ьитые подмасивы обработки кодов для  разных драйверов и клавиатуры

        protected String card = String.Empty;

        protected List<MSG> cardBuffer = new List<MSG>();

        protected List<int> cardPrefix = new List<int>();
        protected List<int> cardSuffix = new List<int>();

        #endregion

        protected bool IsAcceptableTrack2Char(char buffer)
        {
            return Char.IsLetterOrDigit(buffer) || buffer == '=' || buffer == 187;
        }

    }
}
