/*
 * Named reason for cancelling a delivery; it adds no fields, and both constructors only pass
 * through to NamedEntity.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Причина отмены доставки
    /// </summary>
    [DataClass("DeliveryCancelCause")]
    public class DeliveryCancelCause : NamedEntity
    {
        protected DeliveryCancelCause()
        {
        }

        public DeliveryCancelCause(Guid id, string name)
            : base(id, name)
        {
        }
    }
}
