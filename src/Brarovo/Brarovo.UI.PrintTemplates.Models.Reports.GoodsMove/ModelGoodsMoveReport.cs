using Brarovo.UI.PrintTemplates.Models.Common;

namespace Brarovo.UI.PrintTemplates.Models.Reports.GoodsMove
{
    /// <summary>
    /// Модель печати отчёта «Движение товаров»: параметры (Properties) и строки (Items)
    /// </summary>
    public class ModelGoodsMoveReport : ModelDocumentBase<ModelGoodsMoveReportProperties, ModelGoodsMoveReportItem>
    {
        public ModelGoodsMoveReport()
            : base(TemplateModelType.GoodsMoveReport)
        {
        }
    }
}
