using System.ComponentModel;
using Brarovo.UI.PrintTemplates.Models.Documents;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Documents.OutgoingInvoice
{
    /// <summary>
    /// Строка документа «Расходная накладная» для печати
    /// </summary>
    [Description("Строка")]
    public class ModelOutgoingInvoiceItem : BaseModelInvoiceItem
    {
    }
}
