using Brarovo.UI.PrintTemplates.Models.Common;

namespace Brarovo.UI.PrintTemplates.Models.Documents.ReturnedInvoice
{
    /// <summary>
    /// Модель печати документа «Возвратная накладная»: шапка (Properties) и строки (Items)
    /// </summary>
    public class ModelReturnedInvoice : ModelDocumentBase<ModelReturnedInvoiceProperties, ModelReturnedInvoiceItem>
    {
        public ModelReturnedInvoice()
            : base(TemplateModelType.ReturnedInvoice)
        {
        }
    }
}
