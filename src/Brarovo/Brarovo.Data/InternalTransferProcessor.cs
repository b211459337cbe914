/*
 * Payment processor tied to a conception, which is passed to the AbstractDocumentProcessor base;
 * it adds only constructors.
 */
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Обработчик оплаты: оформляет заказ внутренним перемещением
    /// </summary>
    [DataClass("InternalTransferProcessor")]
    public class InternalTransferProcessor : AbstractDocumentProcessor
    {
        protected InternalTransferProcessor()
        {
        }

        public InternalTransferProcessor(Conception conception)
            : base(conception)
        {
        }
    }
}
