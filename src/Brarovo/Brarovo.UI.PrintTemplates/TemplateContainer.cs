namespace Brarovo.UI.PrintTemplates
{
    /// <summary>
    /// Данные одной печатной формы (реквизиты и строки)
    /// </summary>
    public abstract class TemplateContainer
    {
        /// <summary>
        /// Печатная форма этих данных
        /// </summary>
        public abstract PrintForm CreateForm();
    }
}
