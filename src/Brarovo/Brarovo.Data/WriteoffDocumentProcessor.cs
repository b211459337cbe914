/*
 * Payment processor that only passes its conception to the base class; unlike the transformation
 * processor, it keeps no operation.
 */
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Обработчик оплаты: оформляет заказ актом списания
    /// </summary>
    [DataClass("WriteoffDocumentProcessor")]
    public class WriteoffDocumentProcessor : AbstractDocumentProcessor
    {
        protected WriteoffDocumentProcessor()
        {
        }

        public WriteoffDocumentProcessor(Conception conception)
            : base(conception)
        {
        }
    }
}
