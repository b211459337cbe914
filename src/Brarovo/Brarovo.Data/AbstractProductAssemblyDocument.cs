using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Документ, в котором один продукт превращается в строки документа (разбор, переработка): исходный продукт,
    /// его количество, единица измерения и фасовка
    /// </summary>
    [DataClass("AbstractProductAssemblyDocument")]
    public abstract class AbstractProductAssemblyDocument : AbstractStoreTransferDocument
    {
        private Product product;

        private decimal amount;

        private MeasureUnit amountUnit;

        private Guid? containerId;

        protected AbstractProductAssemblyDocument()
        {
        }

        protected AbstractProductAssemblyDocument(Guid id, string documentNumber, DateTime dateIncoming, string comment, Store storeFrom, Store storeTo,
            Product product, decimal amount, MeasureUnit amountUnit, Guid? containerId)
            : base(id, documentNumber, dateIncoming, comment, storeFrom, storeTo)
        {
            this.product = product;
            this.amount = amount;
            this.amountUnit = amountUnit;
            this.containerId = containerId;
        }

        /// <summary>Исходный продукт</summary>
        public Product Product
        {
            get { return product; }
        }

        /// <summary>Количество исходного продукта</summary>
        public decimal Amount
        {
            get { return amount; }
        }

        /// <summary>Единица измерения количества</summary>
        public MeasureUnit AmountUnit
        {
            get { return amountUnit; }
        }

        /// <summary>Фасовка исходного продукта (null - основная единица измерения)</summary>
        public Guid? ContainerId
        {
            get { return containerId; }
        }
    }
}
