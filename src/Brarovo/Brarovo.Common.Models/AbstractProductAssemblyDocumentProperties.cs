using System;
using Brarovo.Data;

namespace Brarovo.Common.Models
{
    /// <summary>
    /// Шапка акта разбора или переработки для печати
    /// </summary>
    public abstract class AbstractProductAssemblyDocumentProperties
    {
        /// <summary>Номер</summary>
        public string Number { get; set; }

        /// <summary>Дата (имя свойства пишется с кириллической «е», как в коде печати)</summary>
        public DateTime Datе { get; set; }

        /// <summary>Склад-отправитель</summary>
        public Store StoreFrom { get; set; }

        /// <summary>Склад-получатель</summary>
        public Store StoreTo { get; set; }

        /// <summary>Концепция</summary>
        public Conception Conception { get; set; }

        /// <summary>Комментарий</summary>
        public string Comment { get; set; }

        /// <summary>Исходный продукт</summary>
        public IncomingDocumentRecord ProductRecord { get; set; }
    }
}
