using Brarovo.Data;

namespace Brarovo.Common.Models
{
    /// <summary>
    /// Строка документа склада в интерфейсе: продукт, количество в основных единицах и в фасовках,
    /// себестоимость и остатки на складах до документа
    /// </summary>
    public class IncomingDocumentRecord
    {
        public IncomingDocumentRecord(IncomingDocumentItem item)
        {
            Product = item.Product;
            Container = item.Container;
            Amount = item.Amount;
            Barcode = BarcodeRecord.Of(item.Product, item.Barcode, item.Container);
        }

        /// <summary>Продукт</summary>
        public Product Product { get; private set; }

        /// <summary>Штрихкод (null - у продукта нет штрихкода в этой фасовке)</summary>
        public BarcodeRecord Barcode { get; private set; }

        /// <summary>Фасовка</summary>
        public Container Container { get; private set; }

        /// <summary>Количество в основных единицах измерения</summary>
        public decimal Amount { get; private set; }

        /// <summary>Количество фасовок</summary>
        public decimal ContainerAmount
        {
            get { return Container != null && Container.Count != 0 ? Amount / Container.Count : Amount; }
        }

        /// <summary>Себестоимость основной единицы измерения</summary>
        public decimal CostForOne { get; set; }

        /// <summary>Себестоимость строки</summary>
        public decimal CostWhole { get; set; }

        /// <summary>Себестоимость одной фасовки</summary>
        public decimal Price
        {
            get { return Container != null ? CostForOne * Container.Count : CostForOne; }
        }

        /// <summary>Остаток продукта на складе-отправителе до документа</summary>
        public decimal RestInStoreFromBefore { get; set; }

        /// <summary>Остаток продукта на складе-получателе до документа</summary>
        public decimal RestInStoreToBefore { get; set; }
    }
}
