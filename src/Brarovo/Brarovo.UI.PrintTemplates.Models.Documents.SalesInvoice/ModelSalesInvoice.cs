using Brarovo.UI.PrintTemplates.Models.Common;

namespace Brarovo.UI.PrintTemplates.Models.Documents.SalesInvoice
{
    /// <summary>
    /// Модель печати документа «Акт реализации»: шапка (Properties) и строки (Items)
    /// </summary>
    public class ModelSalesInvoice : ModelDocumentBase<ModelSalesInvoiceProperties, ModelSalesInvoiceItem>
    {
        public ModelSalesInvoice()
            : base(TemplateModelType.SalesInvoice)
        {
        }
    }
}
