using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brarovo.Framework.Common;
using Brarovo.Framework.Properties;
using Brarovo.Framework.Rpc;

namespace Brarovo.Data
{
    /// <summary>
    /// Вызов сервера с ожиданием. В потоке UI (с контекстом синхронизации окон) на время вызова показывается окно
    /// ожидания с сообщением <see cref="Message"/> и кнопкой отмены, ошибка и отмена сообщаются окном;
    /// вне UI вызов просто ожидается, ошибка пишется в лог.
    /// </summary>
    public class AsyncCallHelper
    {
        private static readonly LogWrapper LogWrapper = new LogWrapper(typeof(AsyncCallHelper));

        private readonly Control owner;

        public AsyncCallHelper()
        {
        }

        public AsyncCallHelper(Control owner)
        {
            this.owner = owner;
        }

        /// <summary>Текст окна ожидания</summary>
        public string Message { get; set; }

        /// <summary>Текст сообщения об ошибке вызова</summary>
        public string ErrorMessage { get; set; }

        /// <summary>Текст сообщения об отмене вызова</summary>
        public string CancelMessage { get; set; }

        /// <summary>Результат последнего успешного вызова</summary>
        protected object Result { get; private set; }

        /// <summary>
        /// Выполнить вызов; true - вызов выполнен, false - ошибка или отмена пользователем
        /// </summary>
        public bool Call(IServiceMethodCall call)
        {
            var task = Task.Factory.StartNew(() => call.CallSync());
            // не Application.MessageLoop: в Mono он остаётся false, как только закрылся любой модальный диалог
            var ui = SynchronizationContext.Current is WindowsFormsSynchronizationContext;
            if (ui && !WaitWithDialog(task))
            {
                MessageBox.Show(owner, CancelMessage ?? Resources.AsyncCallHelperCancelMessage, Resources.GuiUtilInfoMessageCaption);
                return false;
            }
            try
            {
                Result = task.Result;
                return true;
            }
            catch (AggregateException e)
            {
                var error = e.GetBaseException();
                LogWrapper.Log.Error(ErrorMessage ?? Resources.AsyncCallHelperErrorMessage, error);
                if (ui)
                {
                    MessageBox.Show(owner, (ErrorMessage ?? Resources.AsyncCallHelperErrorMessage) + Environment.NewLine + error.Message,
                        Resources.ErrorMessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
        }

        /// <summary>
        /// Модальное окно ожидания до завершения задачи; false - пользователь отменил ожидание
        /// </summary>
        private bool WaitWithDialog(Task task)
        {
            using (var dialog = new Form())
            {
                dialog.Text = Resources.AsyncCallHelperCaption;
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.ControlBox = false;
                dialog.ClientSize = new Size(320, 90);
                dialog.Controls.Add(new Label { Text = Message ?? Resources.AsyncCallHelperMessage, Location = new Point(12, 12), Size = new Size(296, 36) });
                var cancel = new Button { Text = Resources.Cancel, DialogResult = DialogResult.Cancel, Location = new Point(233, 55) };
                dialog.Controls.Add(cancel);
                dialog.CancelButton = cancel;
                task.ContinueWith(t => dialog.BeginInvoke((Action)(() => dialog.DialogResult = DialogResult.OK)));
                dialog.Shown += (sender, args) =>
                {
                    if (task.IsCompleted)
                    {
                        dialog.DialogResult = DialogResult.OK;
                    }
                };
                return dialog.ShowDialog(owner) == DialogResult.OK;
            }
        }
    }
}
