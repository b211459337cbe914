/*
 * Runs a tab's work as a thread-pool task and reports any failure or cancellation in a message box
 * owned by the tab's form. Start creates the context for a control, and Show sends the message to
 * the UI thread once the control has a handle.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brarovo.BackApi.Core.BackgroundTask;

namespace Brarovo.BackOffice
{
    /// <summary>
    /// Контекст фоновой задачи вкладки: отмена, сообщения об ошибке и отмене в окне вкладки
    /// </summary>
    public class BackgroundTaskContext : IBackgroundTaskContext
    {
        private readonly Control control;
        private readonly CancellationTokenSource cancellation = new CancellationTokenSource();

        public BackgroundTaskContext(Control control)
        {
            this.control = control;
            // Walks up the parents to the nearest TabPage. MainForm names each tab with its page
            // id, so inside a tab TabPageId is that id; otherwise it is the control's own name.
            var tab = control;
            while (tab != null && !(tab is TabPage))
            {
                tab = tab.Parent;
            }
            TabPageId = tab != null ? tab.Name : control.Name;
        }

        /// <summary>Запускает действие в фоне; ошибка действия показывается через <see cref="ShowErrorMessage"/></summary>
        public static Task Start(Control control, Action<IBackgroundTaskContext> action)
        {
            var context = new BackgroundTaskContext(control);
            // Exceptions from the action are caught inside the task, so they do not fault the
            // returned task.
            return Task.Run(() =>
            {
                try
                {
                    action(context);
                }
                catch (OperationCanceledException)
                {
                    // Cancellation, including cancellation through the token from GetCancelToken,
                    // is reported as an information message rather than an error; this catch must
                    // stay before the general one.
                    context.ShowCancellationMessage();
                }
                catch (Exception exc)
                {
                    context.ShowErrorMessage(exc);
                }
            });
        }

        public string TabPageId { get; private set; }

        public bool IsCancellationRequested
        {
            get { return cancellation.IsCancellationRequested; }
        }

        public bool CloseTabAfterCancellation { get; set; }

        /// <summary>Кнопки отмены в этом окне нет: отменять из интерфейса нечего</summary>
        public void DisableUiCancellation()
        {
        }

        public CancellationToken GetCancelToken()
        {
            return cancellation.Token;
        }

        public void ShowCancellationMessage()
        {
            Show("Операция отменена", MessageBoxIcon.Information);
        }

        public void ShowErrorMessage(Exception exc)
        {
            Program.Log.Error("Ошибка фоновой задачи " + TabPageId, exc);
            Show(exc.Message, MessageBoxIcon.Error);
        }

        private void Show(string text, MessageBoxIcon icon)
        {
            Action show = () => MessageBox.Show(control.FindForm(), text, "Brarovo BackOffice", MessageBoxButtons.OK, icon);
            // Before the control has a handle, BeginInvoke cannot be used, so the box is shown on
            // the calling thread; once the handle exists, the box is queued to the UI thread and
            // the task does not wait for it.
            if (control.IsHandleCreated)
            {
                control.BeginInvoke(show);
            }
            else
            {
                show();
            }
        }
    }
}
