using Brarovo.Data;

namespace Brarovo.Common.Models.Records
{
    /// <summary>
    /// Строка товарного отчёта по продукту документа
    /// </summary>
    public class Torg29GoodsRecord : Torg29RecordBase
    {
        /// <summary>Продукт</summary>
        public Product Nomenclature { get; set; }

        /// <summary>Количество в основных единицах</summary>
        public decimal AmountInMeasureUnit { get; set; }

        /// <summary>Себестоимость единицы</summary>
        public decimal CostPricePerUnit { get; set; }

        /// <summary>Себестоимость</summary>
        public decimal CostPrice { get; set; }

        /// <summary>Себестоимость без НДС</summary>
        public decimal CostPriceWithoutNDS { get; set; }

        /// <summary>Сумма НДС</summary>
        public decimal NDSSum { get; set; }

        /// <summary>Ставка НДС, %</summary>
        public decimal NDSPercent { get; set; }
    }
}
