/*
 * Payment processor that records an order as an outgoing invoice; it adds nothing to its base
 * beyond the conception passed on construction.
 */
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Обработчик оплаты: оформляет заказ расходной накладной
    /// </summary>
    [DataClass("OutgoingInvoiceDocumentProcessor")]
    public class OutgoingInvoiceDocumentProcessor : AbstractDocumentProcessor
    {
        protected OutgoingInvoiceDocumentProcessor()
        {
        }

        public OutgoingInvoiceDocumentProcessor(Conception conception)
            : base(conception)
        {
        }
    }
}
