using System;
using Brarovo.Data;

namespace Brarovo.Common.Models
{
    /// <summary>
    /// Шапка акта списания для печати
    /// </summary>
    public class WriteoffProperties
    {
        /// <summary>Номер</summary>
        public string Number { get; set; }

        /// <summary>Дата (имя свойства пишется с кириллической «е», как в коде печати)</summary>
        public DateTime Datе { get; set; }

        /// <summary>Концепция</summary>
        public Conception Conception { get; set; }

        /// <summary>Комментарий</summary>
        public string Comment { get; set; }

        /// <summary>Склад</summary>
        public Store DefaultStore { get; set; }

        /// <summary>Склад, на который передаётся списанное</summary>
        public Store StoreTo { get; set; }

        /// <summary>Счёт списания</summary>
        public Account AccountTo { get; set; }
    }
}
