using System.ComponentModel;
using Brarovo.UI.PrintTemplates.Models.Documents;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Documents.SalesInvoice
{
    /// <summary>
    /// Строка документа «Акт реализации» для печати
    /// </summary>
    [Description("Строка")]
    public class ModelSalesInvoiceItem : BaseModelInvoiceItem
    {
    }
}
