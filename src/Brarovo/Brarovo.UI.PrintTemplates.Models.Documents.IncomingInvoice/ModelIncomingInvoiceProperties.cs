/*
 * Header of an incoming invoice as templates see it. It holds the receiving side's own number and
 * date as well as the supplier's document details, and each Description is the label that
 * templates show.
 */
using System;
using System.ComponentModel;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Documents.IncomingInvoice
{
    /// <summary>
    /// Шапка документа «Приходная накладная» для печати
    /// </summary>
    [Description("Документ")]
    public class ModelIncomingInvoiceProperties
    {
        [Description("Номер")]
        public string Number { get; set; }

        [Description("Дата")]
        public DateTime Date { get; set; }

        [Description("Концепция")]
        public ModelConception Conception { get; set; }

        [Description("Номер документа поставщика")]
        public string IncomingNumber { get; set; }

        [Description("Комментарий")]
        public string Comment { get; set; }

        [Description("Поставщик")]
        public ModelUser Supplier { get; set; }

        [Description("Склад")]
        public ModelStore DefaultStore { get; set; }

        [Description("Подотчётное лицо")]
        public ModelUser Employee { get; set; }

        [Description("Счёт-фактура")]
        public string InvoiceText { get; set; }

        /// <summary>
        /// DateFrom and DateDue are non-nullable, so a header that never sets them carries
        /// DateTime.MinValue rather than an empty value.
        /// </summary>
        [Description("Дата документа поставщика")]
        public DateTime DateFrom { get; set; }

        [Description("Срок оплаты")]
        public DateTime DateDue { get; set; }

        [Description("Номер ТТН")]
        public string TransportInvoiceNumber { get; set; }
    }
}
