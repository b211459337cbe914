/*
 * Entity marking the exchange state of a delivery terminal; it adds no fields of its own and only
 * passes the id to CachedEntity.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Состояние обмена данными с терминалом доставки
    /// </summary>
    [DataClass("DeliveryTerminalExchangeState")]
    public class DeliveryTerminalExchangeState : CachedEntity
    {
        protected DeliveryTerminalExchangeState()
        {
        }

        public DeliveryTerminalExchangeState(Guid id)
            : base(id)
        {
        }
    }
}
