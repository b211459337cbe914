using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Brarovo.Framework.Properties;

namespace Brarovo.UI.Common.Controls
{
    /// <summary>
    /// Окно долгой операции: показывается модально, пока фоновая задача (событие DoWork, sender - её
    /// BackgroundWorker) не кончится; задача пишет ход работы в WaitText (через Invoke); кнопка отмены
    /// (SupportsCancellation) просит задачу остановиться
    /// </summary>
    public class LongTaskDialog : Form
    {
        private readonly Label messageLabel;
        private readonly Label waitLabel;
        private readonly Button cancelButton;
        private readonly BackgroundWorker worker;

        public LongTaskDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(380, 110);
            messageLabel = new Label { Location = new Point(12, 12), Size = new Size(356, 32) };
            waitLabel = new Label { Location = new Point(12, 48), Size = new Size(356, 20) };
            cancelButton = new Button { Text = Resources.Cancel, Location = new Point(293, 76), Visible = false };
            cancelButton.Click += (sender, args) =>
            {
                cancelButton.Enabled = false;
                worker.CancelAsync();
            };
            Controls.AddRange(new Control[] { messageLabel, waitLabel, cancelButton });

            worker = new BackgroundWorker { WorkerSupportsCancellation = true };
            worker.DoWork += (sender, args) =>
            {
                var handler = DoWork;
                if (handler != null)
                {
                    handler(sender, args);
                }
            };
            worker.RunWorkerCompleted += (sender, args) =>
            {
                DialogResult = args.Cancelled || args.Error != null ? DialogResult.Cancel : DialogResult.OK;
                Close();
            };
        }

        /// <summary>Заголовок окна</summary>
        public string Caption
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>Что делается</summary>
        public string MessageText
        {
            get { return messageLabel.Text; }
            set { messageLabel.Text = value; }
        }

        /// <summary>Ход работы</summary>
        public string WaitText
        {
            get { return waitLabel.Text; }
            set { waitLabel.Text = value; }
        }

        /// <summary>Задачу можно отменить кнопкой</summary>
        public bool SupportsCancellation
        {
            get { return cancelButton.Visible; }
            set { cancelButton.Visible = value; }
        }

        /// <summary>Фоновая задача; sender - её BackgroundWorker</summary>
        public event DoWorkEventHandler DoWork;

        /// <summary>Окно показано: задача запускается</summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            cancelButton.Enabled = true;
            worker.RunWorkerAsync();
        }
    }
}
