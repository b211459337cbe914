using Brarovo.Data;

namespace Brarovo.Common.Models
{
    /// <summary>
    /// Строка накладной в интерфейсе: продукт, склад, количество в основных единицах и в фасовках, цена фасовки,
    /// суммы с НДС и без, себестоимость и остатки до и после документа
    /// </summary>
    public class InvoiceRecord
    {
        /// <param name="item">строка накладной (расходной, приходной, акта реализации)</param>
        /// <param name="supplier">контрагент накладной</param>
        /// <param name="records">записи накладной в интерфейсе, среди которых будет эта</param>
        public InvoiceRecord(AbstractInvoiceItem item, User supplier, System.ComponentModel.BindingList<InvoiceRecord> records)
        {
            Supplier = supplier;
            Product = item.Product;
            Store = item.Store;
            Container = item.Container;
            Barcode = BarcodeRecord.Of(item.Product, item.Barcode, item.Container);
            InCount = item.Amount;
            PackageAmount = Container != null && Container.Count != 0 ? item.Amount / Container.Count : item.Amount;
            Price = item.Price.GetValueOrDefault() * (Container != null ? Container.Count : 1m);
            InPrice = item.Sum.GetValueOrDefault();
            SummWithoutNDS = item.SumWithoutNds.GetValueOrDefault();
            Nds = item.NdsPercent.GetValueOrDefault();
            NDSSumm = InPrice - SummWithoutNDS;
            Discount = item.DiscountSum.GetValueOrDefault();
            CostPrice = new EvaluableDecimalValue(true, null);
            CostPriceSummary = new EvaluableDecimalValue(true, null);

            var incoming = item as IncomingInvoiceItem;
            if (incoming != null)
            {
                ActualAmount = incoming.ActualAmount;
                SupplierProduct = incoming.SupplierProduct;
            }
        }

        /// <summary>Контрагент накладной</summary>
        public User Supplier { get; private set; }

        /// <summary>Продукт</summary>
        public Product Product { get; private set; }

        /// <summary>Склад строки</summary>
        public Store Store { get; private set; }

        /// <summary>Штрихкод (null - у продукта нет штрихкода в этой фасовке)</summary>
        public BarcodeRecord Barcode { get; private set; }

        /// <summary>Фасовка</summary>
        public Container Container { get; private set; }

        /// <summary>Количество фасовок</summary>
        public decimal PackageAmount { get; private set; }

        /// <summary>Количество в основных единицах измерения</summary>
        public decimal InCount { get; private set; }

        /// <summary>Фактически принятое количество (приходная накладная; null - как в документе)</summary>
        public decimal? ActualAmount { get; private set; }

        /// <summary>Цена фасовки</summary>
        public decimal Price { get; private set; }

        /// <summary>Сумма с НДС</summary>
        public decimal InPrice { get; private set; }

        /// <summary>Сумма без НДС</summary>
        public decimal SummWithoutNDS { get; private set; }

        /// <summary>Ставка НДС, %</summary>
        public decimal Nds { get; private set; }

        /// <summary>Сумма НДС</summary>
        public decimal NDSSumm { get; private set; }

        /// <summary>Скидка</summary>
        public decimal Discount { get; private set; }

        /// <summary>Себестоимость единицы (вычисляется сервером при проведении)</summary>
        public EvaluableDecimalValue CostPrice { get; set; }

        /// <summary>Себестоимость строки</summary>
        public EvaluableDecimalValue CostPriceSummary { get; set; }

        /// <summary>Остаток продукта на складе до документа</summary>
        public decimal ChangeBefore { get; set; }

        /// <summary>Остаток продукта на складе после документа</summary>
        public decimal ChangeAfter { get; set; }

        /// <summary>Продукт так, как его называет поставщик (приходная накладная)</summary>
        public Product SupplierProduct { get; private set; }
    }
}
