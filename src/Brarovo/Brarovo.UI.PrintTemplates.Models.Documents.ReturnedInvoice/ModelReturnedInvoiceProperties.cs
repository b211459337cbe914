/*
 * Header of the returned invoice print model, used as the header type argument of
 * ModelReturnedInvoice. It names a supplier instead of a buyer and carries one expense account.
 * Reference properties start out null.
 */
using System;
using System.ComponentModel;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Documents.ReturnedInvoice
{
    /// <summary>
    /// Шапка документа «Возвратная накладная» для печати
    /// </summary>
    [Description("Документ")]
    public class ModelReturnedInvoiceProperties
    {
        [Description("Номер")]
        public string Number { get; set; }

        [Description("Дата")]
        public DateTime Date { get; set; }

        [Description("Концепция")]
        public ModelConception Conception { get; set; }

        [Description("Комментарий")]
        public string Comment { get; set; }

        [Description("Склад")]
        public ModelStore DefaultStore { get; set; }

        [Description("Счёт расхода")]
        public ModelAccount AccountTo { get; set; }

        /// <summary>
        /// Supplier has the same ModelUser type that the outgoing invoice uses for its buyer.
        /// </summary>
        [Description("Поставщик")]
        public ModelUser Supplier { get; set; }

        /// <summary>
        /// The linked incoming invoice is only a string, not a nested model, so a template gets
        /// text and cannot reach fields of that invoice.
        /// </summary>
        [Description("Приходная накладная")]
        public string Invoice { get; set; }
    }
}
