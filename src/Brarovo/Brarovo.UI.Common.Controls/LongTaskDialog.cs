using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Brarovo.Framework.Common;
using Brarovo.Framework.Properties;

namespace Brarovo.UI.Common.Controls
{
    /// <summary>
    /// Окно долгой операции: показывается модально, пока фоновая задача (событие DoWork) не кончится; sender задачи -
    /// BackgroundWorker, через который кнопка отмены (SupportsCancellation) просит задачу остановиться
    /// (CancellationPending); ход работы задача пишет в WaitText (через Invoke)
    /// </summary>
    public class LongTaskDialog : Form
    {
        private static readonly LogWrapper LogWrapper = new LogWrapper(typeof(LongTaskDialog));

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

        /// <summary>
        /// Окно показано: задача запускается в пуле потоков; когда она кончится, окно закрывается в своём потоке
        /// (OK или, если задача отменена или упала, Cancel) - независимо от контекста синхронизации вызывающего
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            cancelButton.Enabled = true;
            ThreadPool.QueueUserWorkItem(state =>
            {
                var args = new DoWorkEventArgs(null);
                var failed = false;
                try
                {
                    var handler = DoWork;
                    if (handler != null)
                    {
                        handler(worker, args);
                    }
                }
                catch (Exception error)
                {
                    failed = true;
                    LogWrapper.Log.Error(Caption, error);
                }

                BeginInvoke((Action)(() =>
                {
                    DialogResult = args.Cancel || failed ? DialogResult.Cancel : DialogResult.OK;
                    Close();
                }));
            });
        }
    }
}
