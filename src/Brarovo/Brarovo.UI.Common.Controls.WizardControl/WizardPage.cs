using DevExpress.XtraEditors;

namespace Brarovo.UI.Common.Controls.WizardControl
{
    /// <summary>
    /// Страница мастера <see cref="WizardControl"/>
    /// </summary>
    public class WizardPage : XtraUserControl
    {
        /// <summary>
        /// Мастер, в который добавлена страница
        /// </summary>
        public Brarovo.Windows.Forms.WizardControl Wizard { get; internal set; }

        /// <summary>
        /// Страница показана: byNextButton - переходом вперёд (или первой), иначе кнопкой "Назад"
        /// </summary>
        public virtual void OnActivate(bool byNextButton)
        {
        }

        /// <summary>
        /// Проверка страницы перед переходом вперёд; false - переход не выполняется, validationResult - почему
        /// </summary>
        public virtual bool ValidatePageState(out string validationResult)
        {
            validationResult = null;
            return true;
        }

        /// <summary>
        /// Уход со страницы вперёд: страница сохраняет введённое; false - переход не выполняется
        /// </summary>
        public virtual bool BeforeNext()
        {
            return true;
        }
    }
}
