using System;
using Brarovo.Data;

namespace Brarovo.Common.Models
{
    /// <summary>
    /// Шапка акта приготовления для печати
    /// </summary>
    public class ProductionProperties
    {
        /// <summary>Номер</summary>
        public string Number { get; set; }

        /// <summary>Дата</summary>
        public DateTime Date { get; set; }

        /// <summary>Концепция</summary>
        public Conception Conception { get; set; }

        /// <summary>Комментарий</summary>
        public string Comment { get; set; }

        /// <summary>Склад, с которого списываются ингредиенты</summary>
        public Store StoreFrom { get; set; }

        /// <summary>Склад, на который приходуется продукция</summary>
        public Store StoreTo { get; set; }
    }
}
