/*
 * Header of an outgoing invoice print model; ModelOutgoingInvoice takes it as the header type
 * argument of ModelDocumentBase. Each property carries a DescriptionAttribute caption that
 * reflection can read. Reference properties stay null and Date stays DateTime.MinValue until the
 * code that fills the model sets them.
 */
using System;
using System.ComponentModel;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Documents.OutgoingInvoice
{
    /// <summary>
    /// Шапка документа «Расходная накладная» для печати
    /// </summary>
    [Description("Документ")]
    public class ModelOutgoingInvoiceProperties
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

        /// <summary>
        /// BuyerType describes the kind of buyer separately from Buyer itself, so the two
        /// references are filled and read independently.
        /// </summary>
        [Description("Вид покупателя")]
        public ModelCounteragentType BuyerType { get; set; }

        [Description("Покупатель")]
        public ModelUser Buyer { get; set; }

        /// <summary>
        /// Revenue and expense accounts are two separate references, and either may be null.
        /// </summary>
        [Description("Счёт выручки")]
        public ModelAccount AccountRevenue { get; set; }

        [Description("Счёт расхода")]
        public ModelAccount AccountTo { get; set; }
    }
}
