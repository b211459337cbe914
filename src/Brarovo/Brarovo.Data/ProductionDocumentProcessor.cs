/*
 * Payment processor that records an order as a production document; it holds only the conception
 * passed to its base on construction.
 */
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Обработчик оплаты: оформляет заказ актом приготовления
    /// </summary>
    [DataClass("ProductionDocumentProcessor")]
    public class ProductionDocumentProcessor : AbstractDocumentProcessor
    {
        protected ProductionDocumentProcessor()
        {
        }

        public ProductionDocumentProcessor(Conception conception)
            : base(conception)
        {
        }
    }
}
