/*
 * A document processor bound to a Conception. It adds nothing to AbstractDocumentProcessor, and
 * its constructor only hands the conception to the base.
 */
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Обработчик оплаты: оформляет заказ актом реализации
    /// </summary>
    [DataClass("SalesDocumentProcessor")]
    public class SalesDocumentProcessor : AbstractDocumentProcessor
    {
        protected SalesDocumentProcessor()
        {
        }

        public SalesDocumentProcessor(Conception conception)
            : base(conception)
        {
        }
    }
}
