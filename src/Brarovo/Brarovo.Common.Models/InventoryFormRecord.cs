using System;
using Brarovo.Data;

namespace Brarovo.Common.Models
{
    /// <summary>
    /// Строка инвентаризации в интерфейсе: фактический и учётный остаток продукта, разница (излишек - больше нуля,
    /// недостача - меньше) и их стоимость
    /// </summary>
    public class InventoryFormRecord
    {
        /// <summary>Строка документа, по которой составлена запись</summary>
        public Guid ItemId { get; set; }

        /// <summary>Продукт</summary>
        public Product Product { get; set; }

        /// <summary>Штрихкод</summary>
        public BarcodeRecord Barcode { get; set; }

        /// <summary>Фасовка</summary>
        public Container Container { get; set; }

        /// <summary>Фактический остаток в фасовках</summary>
        public decimal ContainerCount { get; set; }

        /// <summary>Фактический остаток в основных единицах</summary>
        public decimal FullAmount { get; set; }

        /// <summary>Учётный остаток в основных единицах</summary>
        public decimal BookCount { get; set; }

        /// <summary>Разница фактического и учётного остатка</summary>
        public decimal FullAdditionCount { get; set; }

        /// <summary>Стоимость разницы</summary>
        public EvaluableDecimalValue FullAdditionCostPrice { get; set; }

        /// <summary>Себестоимость единицы</summary>
        public EvaluableDecimalValue CostPrice { get; set; }

        /// <summary>Стоимость фактического остатка</summary>
        public EvaluableDecimalValue SumAfter { get; set; }

        /// <summary>Стоимость учётного остатка</summary>
        public EvaluableDecimalValue SumBefore { get; set; }
    }
}
