using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Обработчик оплаты: оформляет заказ актом переработки, который приходует или расходует продукты
    /// </summary>
    [DataClass("TransformationDocumentProcessor")]
    public class TransformationDocumentProcessor : AbstractDocumentProcessor
    {
        private ItemOperation operation;

        protected TransformationDocumentProcessor()
        {
        }

        public TransformationDocumentProcessor(Conception conception, ItemOperation operation)
            : base(conception)
        {
            this.operation = operation;
        }

        /// <summary>Приход или расход продуктов заказа</summary>
        public ItemOperation Operation
        {
            get { return operation; }
        }
    }
}
