/*
 * Incoming invoice line for templates: the shared invoice line fields plus the accepted quantity
 * and the supplier's own product, each labelled by its Description.
 */
using System.ComponentModel;
using Brarovo.UI.PrintTemplates.Models.Documents;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Documents.IncomingInvoice
{
    /// <summary>
    /// Строка документа «Приходная накладная» для печати
    /// </summary>
    [Description("Строка")]
    public class ModelIncomingInvoiceItem : BaseModelInvoiceItem
    {
        [Description("Принятое количество")]
        public decimal ActualAmount { get; set; }

        [Description("Продукт поставщика")]
        public ModelProduct SupplierProduct { get; set; }
    }
}
