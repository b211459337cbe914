using System;
using Brarovo.Data;

namespace Brarovo.Common.Models
{
    /// <summary>
    /// Цена продукта у поставщика
    /// </summary>
    public class ProductSupplierInfo
    {
        /// <summary>Продукт поставщика</summary>
        public Product Product { get; set; }

        /// <summary>Поставщик</summary>
        public User Supplier { get; set; }

        /// <summary>Цена</summary>
        public decimal Price { get; set; }

        /// <summary>Фасовка</summary>
        public Container Container { get; set; }
    }
}
