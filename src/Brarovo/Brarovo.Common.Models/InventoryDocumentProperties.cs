using System;
using Brarovo.Data;

namespace Brarovo.Common.Models
{
    /// <summary>
    /// Шапка инвентаризации для печати
    /// </summary>
    public class InventoryDocumentProperties
    {
        /// <summary>Номер</summary>
        public string Number { get; set; }

        /// <summary>Дата (имя свойства пишется с кириллической «е», как в коде печати)</summary>
        public DateTime Datе { get; set; }

        /// <summary>Склад</summary>
        public Store Store { get; set; }

        /// <summary>Концепция</summary>
        public Conception Conception { get; set; }

        /// <summary>Комментарий</summary>
        public string Comment { get; set; }

        /// <summary>Счёт недостач</summary>
        public Account ShortageAccount { get; set; }

        /// <summary>Сумма недостач</summary>
        public decimal ShortageSum { get; set; }

        /// <summary>Счёт излишков</summary>
        public Account SurplusAccount { get; set; }

        /// <summary>Сумма излишков</summary>
        public decimal SurplusSum { get; set; }
    }
}
