using System.ComponentModel;
using Brarovo.UI.PrintTemplates.Models.Documents;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Documents.ReturnedInvoice
{
    /// <summary>
    /// Строка документа «Возвратная накладная» для печати
    /// </summary>
    [Description("Строка")]
    public class ModelReturnedInvoiceItem : BaseModelInvoiceItem
    {
    }
}
