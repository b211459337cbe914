using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Строка документа склада: продукт и его количество в основных единицах
    /// </summary>
    [DataClass("IncomingDocumentItem")]
    public class IncomingDocumentItem
    {
        private Guid id;

        private Product product;

        private decimal amount;

        private Guid containerGuid;

        protected IncomingDocumentItem()
        {
        }

        public IncomingDocumentItem(Guid id, Product product, decimal amount)
        {
            this.id = id;
            this.product = product;
            this.amount = amount;
        }

        /// <summary>
        /// Строка с номером, размером продукта, единицей и фасовкой, в которых ввели количество, и штрихкодом, по которому
        /// добавили продукт (null - без штрихкода)
        /// </summary>
        public IncomingDocumentItem(Guid id, int num, Product product, ProductSize productSize, decimal amountFactor, decimal amount,
            MeasureUnit amountUnit, Guid containerId, string barcode)
            : this(id, product, amount)
        {
            Num = num;
            ProductSize = productSize;
            AmountFactor = amountFactor;
            AmountUnit = amountUnit;
            containerGuid = containerId;
            Barcode = barcode;
        }

        public Guid Id
        {
            get { return id; }
        }

        public Product Product
        {
            get { return product; }
        }

        /// <summary>Количество в основных единицах измерения продукта</summary>
        public decimal Amount
        {
            get { return amount; }
        }

        /// <summary>Номер строки</summary>
        public int Num { get; private set; }

        /// <summary>Размер продукта (null - продукт без шкалы размеров)</summary>
        public ProductSize ProductSize { get; private set; }

        /// <summary>Коэффициент количества размера</summary>
        public decimal AmountFactor { get; private set; }

        /// <summary>Единица измерения, в которой ввели количество</summary>
        public MeasureUnit AmountUnit { get; private set; }

        /// <summary>Штрихкод, по которому добавили продукт (null - без штрихкода)</summary>
        public string Barcode { get; private set; }

        /// <summary>Фасовка строки (основная единица измерения, если фасовка не задана)</summary>
        public virtual Container Container
        {
            get { return product == null ? null : product.GetContainerById(containerGuid); }
        }
    }
}
