using Brarovo.UI.PrintTemplates.Models.Common;

namespace Brarovo.UI.PrintTemplates.Models.Reports.MenuReport
{
    /// <summary>
    /// Модель печати отчёта «Отчёт по меню»: параметры (Properties) и строки (Items)
    /// </summary>
    public class ModelMenuReport : ModelDocumentBase<ModelMenuReportProperties, ModelMenuReportItem>
    {
        public ModelMenuReport()
            : base(TemplateModelType.MenuReport)
        {
        }
    }
}
