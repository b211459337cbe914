/*
 * Detects card swipes from a keyboard-wedge reader by filtering the thread's Win32 messages. Once
 * attached, each keyboard message goes to the KeyboardMessageProcessor chosen in Configurate. Its
 * result decides whether the message is swallowed, a Win32 timer starts, buffered keys are
 * replayed, or a card is complete. A timer message that arrives first reports a failure and
 * replays the buffered keys. Configurate must come before Attach, since messages are ignored while
 * processor is null.
 */
using System;
using JetBrains.Annotations;
using Brarovo.Framework.Common.CardProcessor;
using Timer = System.Timers.Timer;

#region

using System.Windows;
using System.Windows.Interop;
using log4net;
using System.Security;
using Brarovo.Framework.Common;

#endregion

namespace Brarovo.Input.Processors
{
	public class KeysProcessor : Processor
	{
		private KeyboardMessageProcessor processor;
		/// <summary>
		/// Guards against reentry: while one message is being handled, any further message reaching
		/// the filter passes through untouched.
		/// </summary>
		private bool inHandler;
		private bool timerStarted;

		private IntPtr idTimer = IntPtr.Zero;

		/// <summary>
		/// Interval in milliseconds given to SetTimer; config.Timeout replaces it.
		/// </summary>
		private uint cardTimeout = 200;

		private void PreprocessMessage(ref MSG msg, ref bool handled)
		{
			handled = false;
		    if (inHandler || !Enabled || processor == null)
		        return;

		    inHandler = true;
		    try
		    {
		        // Only messages in this keyboard range reach the processor; all others are checked
		        // only against the card timer.
		        if (msg.message >= WinApi.WM_KEYFIRST && msg.message <= 0x0109) // WM_UNICHAR
		        {
		            var result = processor.ProcessMessage(msg);
		            switch (result)
		            {
		                case KeyboardProcessResult.START_TIMER:
		                    OnCardRollStarted(this, EventArgs.Empty);
		                    timerStarted = true;
		                    handled = true;
		                    // A thread timer with no window; its id comes back as the wParam of
		                    // WM_TIMER and is matched below.
		                    idTimer = WinApi.SetTimer(IntPtr.Zero, IntPtr.Zero, cardTimeout, IntPtr.Zero);
		                    break;
		                case KeyboardProcessResult.MESSAGE_HANDLED:
		                    handled = true;
		                    break;
		                case KeyboardProcessResult.MESSAGE_NOT_HANDLED:
		                    // пропускаем обработку на FormController
		                    break;
		                case KeyboardProcessResult.RESEND_BUFFER:
		                    ResendBuffer();
		                    break;
		                case KeyboardProcessResult.RESEND_BUFFER_HANDLED:
		                    handled = true;
		                    ResendBuffer();
		                    break;
		                case KeyboardProcessResult.RESEND_BUFFER_REPOST:
		                    handled = true;
		                    ResendBuffer();
		                    // Reposts the current message after the replay, so this key is
		                    // delivered after the buffered ones.
		                    WinApi.PostMessage(msg.hwnd, msg.message, msg.wParam, msg.lParam);
		                    break;
		                case KeyboardProcessResult.CARD_RECEIVED:
		                    handled = true;
		                    StopTimer();
		                    // The card is read before ResetCard clears it, and Completed is raised
		                    // after Succeeded.
		                    var trackData = new MagnetTrackData(string.Empty, processor.Card, string.Empty);
		                    OnCardRollSucceeded(this, new EventArgs<MagnetTrackData>(trackData));
		                    processor.ResetCard();
		                    OnCardRollCompleted(this, EventArgs.Empty);
		                    break;
		            }
		        }
		        else if (msg.message == WinApi.WM_TIMER && msg.wParam == idTimer && msg.hwnd == IntPtr.Zero)
		        {
		            // сообщения от таймеров приходят для WM_NULL окна
		            OnCardRollFailed(this, new EventArgs<object>("Таймаут считывания карты"));
		            // ResendBuffer also kills the timer, so the timeout is reported once.
		            ResendBuffer();
		        }
		    }
		    finally
		    {
		        inHandler = false;
		    }
		}

		private void StopTimer()
		{
			if (idTimer != IntPtr.Zero)
			{
				WinApi.KillTimer(IntPtr.Zero, idTimer);
				idTimer = IntPtr.Zero;
			    // timerStarted is cleared only when a timer had been set.
			    timerStarted = false;
			}
		}

		private void ResendBuffer()
		{
			StopTimer();
			processor.ResendBuffer();
		}

		public override bool CheckIsActive(ICardReaderConfig config)
		{
            // Active whenever the reader is not configured as a POS device.
            return !config.IsPOSCardReader;
		}

		public override void Configurate(ICardReaderConfig config)
		{
			processor = config.IsUnicode ? (KeyboardMessageProcessor) new UnicodeMessageProcessor() : new AnsiMessageProcessor();
			processor.SetupPrefixAndSuffix(config.CardReaderPrefix, config.CardReaderSuffix);

			cardTimeout = config.Timeout;
		}

		public override void Attach()
		{
			ComponentDispatcher.ThreadFilterMessage += PreprocessMessage;
		}

		public override void Detach()
		{
			ComponentDispatcher.ThreadFilterMessage -= PreprocessMessage;
		}
	}
}
