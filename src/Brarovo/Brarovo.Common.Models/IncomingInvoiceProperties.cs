using System;
using Brarovo.Data;

namespace Brarovo.Common.Models
{
    /// <summary>
    /// Шапка приходной накладной для печати
    /// </summary>
    public class IncomingInvoiceProperties
    {
        /// <summary>Номер</summary>
        public string Number { get; set; }

        /// <summary>Дата</summary>
        public DateTime Date { get; set; }

        /// <summary>Концепция</summary>
        public Conception Conception { get; set; }

        /// <summary>Номер документа поставщика</summary>
        public string IncomingNumber { get; set; }

        /// <summary>Комментарий</summary>
        public string Comment { get; set; }

        /// <summary>Поставщик</summary>
        public User Supplier { get; set; }

        /// <summary>Склад</summary>
        public Store DefaultStore { get; set; }

        /// <summary>Подотчётное лицо</summary>
        public User Employee { get; set; }

        /// <summary>Счёт-фактура</summary>
        public string InvoiceText { get; set; }

        /// <summary>Дата документа поставщика</summary>
        public DateTime? DateFrom { get; set; }

        /// <summary>Срок оплаты</summary>
        public DateTime? DateDue { get; set; }

        /// <summary>Номер товарно-транспортной накладной</summary>
        public string TransportInvoiceNumber { get; set; }
    }
}
