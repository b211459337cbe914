using Brarovo.Data;

namespace Brarovo.Common.Models
{
    /// <summary>
    /// Строка накладной, заполняемая по полям: продукт, склад, количество, цены и суммы, фасовка
    /// </summary>
    public class AbstractInvoiceRecord
    {
        public AbstractInvoiceRecord()
        {
            CostPrice = new EvaluableDecimalValue(true, null);
        }

        /// <summary>Количество в основных единицах измерения</summary>
        public decimal AmountInMeasureUnit { get; set; }

        /// <summary>Продукт</summary>
        public Product InvoiceProduct { get; set; }

        /// <summary>Ставка НДС, %</summary>
        public decimal NDSPercent { get; set; }

        /// <summary>Цена фасовки</summary>
        public decimal Price { get; set; }

        /// <summary>Скидка</summary>
        public decimal RecordDiscount { get; set; }

        /// <summary>Склад строки</summary>
        public Store RecordStore { get; set; }

        /// <summary>Сумма без НДС</summary>
        public decimal SumWithoutNDS { get; set; }

        /// <summary>Сумма с НДС</summary>
        public decimal RecordSum { get; set; }

        /// <summary>Сумма НДС</summary>
        public decimal NDSSum { get; set; }

        /// <summary>Строка документа сервера</summary>
        public AbstractInvoiceItem Item { get; set; }

        /// <summary>Фасовка</summary>
        public Container ProductContainer { get; set; }

        /// <summary>Количество фасовок</summary>
        public decimal AmountInContainer { get; set; }

        /// <summary>Себестоимость единицы</summary>
        public EvaluableDecimalValue CostPrice { get; set; }

        /// <summary>Остаток продукта на складе до документа</summary>
        public decimal RemainsBefore { get; set; }

        /// <summary>Остаток продукта на складе после документа</summary>
        public decimal RemainsAfter { get; set; }

        /// <summary>Продукт</summary>
        public Product Product
        {
            get { return InvoiceProduct; }
        }

        /// <summary>Склад</summary>
        public Store Store
        {
            get { return RecordStore; }
        }

        /// <summary>Штрихкод продукта в фасовке строки (null - его нет)</summary>
        public BarcodeRecord BarCode
        {
            get { return BarcodeRecord.Of(InvoiceProduct, null, ProductContainer); }
        }

        /// <summary>Количество в основных единицах измерения</summary>
        public decimal Amount
        {
            get { return AmountInMeasureUnit; }
        }

        /// <summary>Себестоимость строки (0, пока себестоимость единицы не известна)</summary>
        public decimal CostPriceSummary
        {
            get { return CostPrice.Value.GetValueOrDefault() * AmountInMeasureUnit; }
        }
    }
}
