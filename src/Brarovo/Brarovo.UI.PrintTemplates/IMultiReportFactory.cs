using System.Collections.Generic;

namespace Brarovo.UI.PrintTemplates
{
    /// <summary>
    /// Данные печатного отчёта из нескольких форм (например, по форме на документ)
    /// </summary>
    public interface IMultiReportFactory
    {
        /// <summary>
        /// Формы отчёта по порядку
        /// </summary>
        IList<PrintForm> CreateForms();
    }
}
