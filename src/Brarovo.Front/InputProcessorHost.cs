/*
 * Starts a set of input processors one by one, each in its own try, so one failing processor stops
 * neither the others nor the program. Only processors that finish every step are kept in started,
 * for Stop to undo. Their events and status changes become rows in the window through Report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Interop;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;
using log4net;

namespace Brarovo.Front
{
    /// <summary>
    /// Устройства ввода фронта: включает нужные при этих настройках обработчики (CheckIsActive → Configurate →
    /// Attach → Claim), передаёт им сообщения потока окна, как цикл сообщений WPF через ComponentDispatcher
    /// (только в Windows: в Mono ComponentDispatcher WPF не реализован, и клавиатурные считыватели ввода не получают),
    /// и показывает в окне всё, о чём они сообщают. Stop - Release и Detach.
    /// </summary>
    public sealed class InputProcessorHost : IMessageFilter
    {
        private static readonly ILog Log = LogFactory.Instance.GetLogger(typeof(InputProcessorHost));

        private readonly ICardReaderConfig config;
        private readonly MainForm window;
        private readonly List<Processor> started = new List<Processor>();

        public InputProcessorHost(ICardReaderConfig config, MainForm window)
        {
            this.config = config;
            this.window = window;
        }

        public void Start(IEnumerable<Processor> processors)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                Application.AddMessageFilter(this);
            }
            foreach (var processor in processors)
            {
                var name = processor.GetType().Name;
                try
                {
                    // An inactive processor is reported and skipped, and gets no handlers.
                    if (!processor.CheckIsActive(config))
                    {
                        window.Report(name, "не используется", null, null);
                        continue;
                    }
                    // Handlers are attached before Configurate, Attach and Claim, so events raised
                    // during those steps are already shown.
                    processor.CardRollStarted += (sender, e) => window.Report(name, "начато считывание", null, null);
                    // Track2 is the data. The non-empty values of Track1 and Track3 are joined by
                    // two spaces, so Track1 "A" with an empty Track3 gives details "A".
                    processor.CardRollSucceeded += (sender, e) => window.Report(name, "считано", e.Value.Track2,
                        string.Join("  ", new[] { e.Value.Track1, e.Value.Track3 }.Where(track => !string.IsNullOrEmpty(track))));
                    processor.CardRollFailed += (sender, e) => window.Report(name, "ошибка считывания", Convert.ToString(e.Value), null);
                    processor.CardRollCompleted += (sender, e) => window.Report(name, "считывание закончено", null, null);
                    processor.Configurate(config);
                    processor.Attach();
                    processor.Claim();
                    // A processor is listed only after Claim returns. One that throws part way is
                    // not listed, so Stop does not release or detach it.
                    started.Add(processor);
                    window.Report(name, "включён", null, null);
                }
                catch (Exception ex)
                {
                    // The error does not go through Report, but the Warn-level window appender set
                    // up in the front's Program shows it in the window too.
                    Log.Error(string.Format("Cannot start processor {0}", name), ex);
                }
            }
        }

        public void Stop()
        {
            Application.RemoveMessageFilter(this);
            foreach (var processor in started)
            {
                try
                {
                    // Release comes before Detach, the reverse of Attach then Claim. Each
                    // processor has its own try, so one failure does not skip the rest.
                    processor.Release();
                    processor.Detach();
                }
                catch (Exception ex)
                {
                    Log.Error(string.Format("Cannot stop processor {0}", processor.GetType().Name), ex);
                }
            }
            started.Clear();
        }

        public bool PreFilterMessage(ref Message m)
        {
            var msg = new MSG { hwnd = m.HWnd, message = m.Msg, wParam = m.WParam, lParam = m.LParam };
            // The WinForms message is copied into a WPF MSG. A true result means the dispatcher
            // handled it, and WinForms then drops the message.
            return ComponentDispatcher.RaiseThreadMessage(ref msg);
        }
    }
}
