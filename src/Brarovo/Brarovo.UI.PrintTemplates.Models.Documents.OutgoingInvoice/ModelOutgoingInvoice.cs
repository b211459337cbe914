using Brarovo.UI.PrintTemplates.Models.Common;

namespace Brarovo.UI.PrintTemplates.Models.Documents.OutgoingInvoice
{
    /// <summary>
    /// Модель печати документа «Расходная накладная»: шапка (Properties) и строки (Items)
    /// </summary>
    public class ModelOutgoingInvoice : ModelDocumentBase<ModelOutgoingInvoiceProperties, ModelOutgoingInvoiceItem>
    {
        public ModelOutgoingInvoice()
            : base(TemplateModelType.OutgoingInvoice)
        {
        }
    }
}
