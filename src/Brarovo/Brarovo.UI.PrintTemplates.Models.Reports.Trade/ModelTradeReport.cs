using Brarovo.UI.PrintTemplates.Models.Common;

namespace Brarovo.UI.PrintTemplates.Models.Reports.Trade
{
    /// <summary>
    /// Модель печати отчёта «Товарный отчёт (ТОРГ-29)»: параметры (Properties) и строки (Items)
    /// </summary>
    public class ModelTradeReport : ModelDocumentBase<ModelTradeReportProperties, ModelTradeReportItem>
    {
        public ModelTradeReport()
            : base(TemplateModelType.TradeReport)
        {
        }
    }
}
