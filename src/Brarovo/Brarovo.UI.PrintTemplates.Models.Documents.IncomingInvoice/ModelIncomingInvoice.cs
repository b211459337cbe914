using Brarovo.UI.PrintTemplates.Models.Common;

namespace Brarovo.UI.PrintTemplates.Models.Documents.IncomingInvoice
{
    /// <summary>
    /// Модель печати документа «Приходная накладная»: шапка (Properties) и строки (Items)
    /// </summary>
    public class ModelIncomingInvoice : ModelDocumentBase<ModelIncomingInvoiceProperties, ModelIncomingInvoiceItem>
    {
        public ModelIncomingInvoice()
            : base(TemplateModelType.IncomingInvoice)
        {
        }
    }
}
