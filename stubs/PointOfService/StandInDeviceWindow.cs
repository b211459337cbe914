// Part of the stand-in for POS for .NET and the OPOS Scanner control: how a stand-in device is fed. While a device is
// enabled it shows its own small window, titled with the device name and "stand-in", with a text box: Enter (or the
// button) hands the text to the device as one swipe of a card or one scanned code. A magnetic stripe reader takes the
// stripe as the card holds it, the tracks one after another, each between its start and end sentinels:
// "%track 1?;track 2?;track 3?" (a track the card lacks is left out); a scanner takes the code as it reads it.
// Input that the device can't report at once (its data events are disabled or frozen) waits, in the order given.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.PointOfService
{
    internal sealed class StandInDeviceWindow : Form
    {
        private static int opened;

        private readonly TextBox input = new TextBox { Location = new Point(10, 32), Width = 300 };
        private readonly Queue<string> pending = new Queue<string>();
        private readonly Func<bool> ready;
        private readonly Action<string> deliver;

        /// <param name="ready">Может ли устройство сейчас сообщить о вводе</param>
        /// <param name="deliver">Сообщить о вводе (проведённой карте, отсканированном коде)</param>
        public StandInDeviceWindow(string deviceName, string hint, string action, Func<bool> ready, Action<string> deliver)
        {
            this.ready = ready;
            this.deliver = deliver;
            Text = deviceName + " (stand-in)";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Location = new Point(20 + 440 * (opened++ % 3), 640);
            ClientSize = new Size(420, 64);
            var button = new Button { Text = action, Location = new Point(318, 30), Width = 92 };
            button.Click += (sender, e) =>
            {
                if (input.Text.Length > 0)
                {
                    pending.Enqueue(input.Text);
                    input.Clear();
                    Pump();
                }
            };
            Controls.Add(new Label { Text = hint, Location = new Point(10, 8), AutoSize = true });
            Controls.Add(input);
            Controls.Add(button);
            AcceptButton = button;
        }

        /// <summary>
        /// Сообщить об ожидающем вводе, пока устройство может о нём сообщить
        /// </summary>
        public void Pump()
        {
            while (pending.Count > 0 && ready())
            {
                deliver(pending.Dequeue());
            }
        }
    }
}
