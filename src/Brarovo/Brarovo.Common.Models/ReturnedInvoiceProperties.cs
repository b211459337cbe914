using System;
using Brarovo.Data;

namespace Brarovo.Common.Models
{
    /// <summary>
    /// Шапка возвратной накладной для печати
    /// </summary>
    public class ReturnedInvoiceProperties
    {
        /// <summary>Номер</summary>
        public string Number { get; set; }

        /// <summary>Дата</summary>
        public DateTime Date { get; set; }

        /// <summary>Концепция</summary>
        public Conception Conception { get; set; }

        /// <summary>Комментарий</summary>
        public string Comment { get; set; }

        /// <summary>Склад</summary>
        public Store DefaultStore { get; set; }

        /// <summary>Приходная накладная, по которой идёт возврат</summary>
        public string InvoiceText { get; set; }

        /// <summary>Поставщик</summary>
        public User Supplier { get; set; }

        /// <summary>Счёт расхода</summary>
        public Account AccountTo { get; set; }
    }
}
