/*
 * Payment type: a named server entity with no data of its own beyond the id and localizable name.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Тип оплаты
    /// </summary>
    [DataClass("PaymentType")]
    public class PaymentType : NamedEntity
    {
        protected PaymentType()
        {
        }

        public PaymentType(Guid id, string name)
            : base(id, name)
        {
        }
    }
}
