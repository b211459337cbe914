/*
 * Gives each SIP account from the settings its own phone and tab. Start builds every phone from
 * shared settings, adds its panel and connects it with a ten-second timeout. A panel tracks one
 * current call and a text about the last call; its buttons run their action in a try and then
 * refresh the state line. Calls from Call and from the incoming-call stream go through Watch,
 * which moves the bookkeeping onto the UI context captured when the panel was created.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Windows.Forms;
using Brarovo.Data;
using Brarovo.Softphone;
using Brarovo.Softphone.Exceptions;
using CallState = Ozeki.VoIP.CallState;

namespace Brarovo.Front
{
    /// <summary>
    /// Софтфон фронта: телефон каждой учётной записи SIP из App.config и его вкладка с набором номера, ответом и отбоем.
    /// Состояния телефона и звонков показываются в окне фронта (Report).
    /// </summary>
    public class SoftphonePanel : FlowLayoutPanel
    {
        private static readonly TimeSpan ConnectTimeout = TimeSpan.FromSeconds(10);

        private readonly IPhone phone;
        private readonly MainForm window;
        /// <summary>
        /// Captured on the constructing thread. In the front's Program the main form, a WinForms
        /// control, already exists at that point, so this is the UI thread's context.
        /// </summary>
        private readonly SynchronizationContext ui = SynchronizationContext.Current;
        private readonly TextBox number = new TextBox { Width = 150 };
        private readonly Label state = new Label { AutoSize = true };
        private IPhoneCall current;
        private string lastCall;

        private SoftphonePanel(IPhone phone, MainForm window)
        {
            this.phone = phone;
            this.window = window;
            Controls.Add(number);
            AddButton("Позвонить", () => Watch(phone.Call(number.Text), "исходящий"));
            // Answering does something only when the current call is incoming.
            AddButton("Ответить", () => { var incoming = current as IIncomingPhoneCall; if (incoming != null) { incoming.Accept(); } });
            AddButton("Положить трубку", () => { if (current != null) { current.Dispose(); } });
            Controls.Add(state);
            phone.IncomingCalls.Subscribe(call => Watch(call, "входящий"));
        }

        /// <summary>
        /// Создать по телефону с вкладкой на каждую учётную запись из SipUserName (через запятую)
        /// </summary>
        public static IPhone[] Start(NameValueCollection settings, MainForm window)
        {
            // "100, 101" gives two phones named "100" and "101". Empty pieces are kept, so a
            // trailing comma adds an account with an empty name.
            return settings["SipUserName"].Split(',').Select(userName => Start(settings, userName.Trim(), window)).ToArray();
        }

        /// <summary>
        /// Создать телефон по настройкам, добавить его вкладку в окно и подключить телефон к SIP-серверу
        /// </summary>
        private static IPhone Start(NameValueCollection settings, string userName, MainForm window)
        {
            // A missing or invalid port or enum name throws here, outside the try below, so it
            // stops Start instead of being reported.
            var phone = new Phone(settings["SipServerHost"], int.Parse(settings["SipServerPort"]), userName,
                settings["SipPassword"], settings["SipDisplayName"],
                (NatTraversalMethod)Enum.Parse(typeof(NatTraversalMethod), settings["SipNatTraversalMethod"]),
                (KeepAliveMode)Enum.Parse(typeof(KeepAliveMode), settings["SipKeepAliveMode"]));
            // The tab is added before connecting, so it exists even when the connection fails.
            var panel = new SoftphonePanel(phone, window);
            window.AddTab("Телефон " + userName, panel);
            try
            {
                phone.Connect(ConnectTimeout);
                window.Report("Softphone", "подключен", settings["SipServerHost"], userName);
            }
            catch (SoftphoneException e)
            {
                window.Report("Softphone", "не подключен", settings["SipServerHost"], e.Message);
            }
            panel.ShowState();
            return phone;
        }

        private void AddButton(string text, Action click)
        {
            var button = new Button { Text = text, AutoSize = true };
            // Any exception from the action becomes a row headed by the button text.
            button.Click += (sender, e) =>
            {
                try
                {
                    click();
                }
                catch (Exception ex)
                {
                    window.Report("Softphone", text, null, ex.Message);
                }
                ShowState();
            };
            Controls.Add(button);
        }

        /// <summary>
        /// Следить за звонком (подписка сразу, на потоке SIP, чтобы не пропустить состояния); кончившийся звонок освобождается
        /// </summary>
        private void Watch(IPhoneCall call, string kind)
        {
            // Setting current and lastCall is posted to the UI thread because Watch may run on the
            // SIP thread; Report needs no posting.
            ui.Post(_ => { current = call; lastCall = kind + " " + call.Party; ShowState(); }, null);
            window.Report("Softphone", kind, call.Party.ToString(), call.CallId);
            call.StateChanges.ObserveOn(ui).Subscribe(callState =>
            {
                window.Report("Softphone", kind + ": " + callState, call.Party.ToString(), call.CallId);
                lastCall = kind + " " + call.Party + ": " + callState;
                // Completed, Rejected and Error end the call. The call is disposed, and current is
                // cleared only if no newer call has replaced it.
                if (callState == CallState.Completed || callState == CallState.Rejected || callState == CallState.Error)
                {
                    call.Dispose();
                    if (current == call) { current = null; }
                }
                ShowState();
            });
        }

        private void ShowState()
        {
            state.Text = string.Format("Телефон: {0}; {1}", phone.State, lastCall);
        }
    }
}
