using System;
using System.Windows.Forms;

namespace Brarovo.Common.ChildWindow
{
    /// <summary>
    /// Дочернее окно программы, открытое для одного объекта (Id): редактор, который можно вывести на передний план,
    /// закрыть с проверкой несохранённых изменений и который сообщает о сохранении
    /// </summary>
    public class ChildWindowBase : Form
    {
        /// <summary>Только для дизайнера форм</summary>
        protected ChildWindowBase()
        {
        }

        public ChildWindowBase(Guid id)
        {
            Id = id;
        }

        /// <summary>Объект, для которого открыто окно</summary>
        public Guid Id { get; private set; }

        /// <summary>В окне есть несохранённые изменения</summary>
        public virtual bool IsModify
        {
            get { return false; }
        }

        /// <summary>Чем кончилась последняя попытка закрыть окно</summary>
        public CloseDecision Decision { get; private set; }

        /// <summary>Окно сохранило свой объект</summary>
        public event EventHandler Saving;

        /// <summary>
        /// Закрыть окно; наследник спрашивает о несохранённых изменениях. true - окно закрыто.
        /// </summary>
        public virtual bool CloseWithCheck()
        {
            Close();
            return Decision == CloseDecision.OK;
        }

        /// <summary>Вывести окно на передний план (развернуть, если оно свёрнуто)</summary>
        public void SetToFront()
        {
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }

            Show();
            BringToFront();
            Activate();
        }

        /// <summary>Сообщить, что окно сохранило свой объект</summary>
        protected void RaiseSavingEvent()
        {
            var handler = Saving;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Перед закрытием окна: наследник может отменить закрытие (e.Cancel)
        /// </summary>
        protected virtual void OnFormClosingProcess(FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Сначала закрытие видят подписчики окна (вложенные контролы), затем, если они его не отменили, - само окно
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (!e.Cancel)
            {
                OnFormClosingProcess(e);
            }
            Decision = e.Cancel ? CloseDecision.Cancel : CloseDecision.OK;
        }
    }
}
