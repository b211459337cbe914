using System;
using Brarovo.Data;

namespace Brarovo.Common.Models
{
    /// <summary>
    /// Шапка расходной накладной для печати
    /// </summary>
    public class OutgoingInvoiceProperties
    {
        /// <summary>Номер</summary>
        public string Number { get; set; }

        /// <summary>Дата</summary>
        public DateTime Date { get; set; }

        /// <summary>Концепция</summary>
        public Conception Conception { get; set; }

        /// <summary>Комментарий</summary>
        public string Comment { get; set; }

        /// <summary>Вид покупателя</summary>
        public CounteragentType BuyerType { get; set; }

        /// <summary>Покупатель</summary>
        public User Buyer { get; set; }

        /// <summary>Склад</summary>
        public Store DefaultStore { get; set; }

        /// <summary>Счёт выручки</summary>
        public Account AccountRevenue { get; set; }

        /// <summary>Счёт расхода</summary>
        public Account AccountTo { get; set; }
    }
}
