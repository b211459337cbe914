using System;
using Brarovo.Data;

namespace Brarovo.Common.Models
{
    /// <summary>
    /// Карточка продукта для печати: продукт, поставщики и пищевая ценность
    /// </summary>
    public interface INomenclatureItemData
    {
        /// <summary>Продукт</summary>
        Product Product { get; }

        /// <summary>Цены поставщиков</summary>
        System.Collections.Generic.IEnumerable<ProductSupplierInfo> SupplierInfos { get; }

        /// <summary>Пищевая ценность по ингредиентам</summary>
        System.Collections.Generic.IEnumerable<FoodValueRecord> FoodValueRecords { get; }
    }
}
