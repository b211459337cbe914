/*
 * Discount type for the service fee. It differs from DiscountType only in overriding TypeName with
 * a fixed string.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Надбавка за обслуживание (системная: меняются только названия)
    /// </summary>
    [DataClass("ServiceFeeDiscountType")]
    public class ServiceFeeDiscountType : DiscountType
    {
        protected ServiceFeeDiscountType()
        {
        }

        public ServiceFeeDiscountType(Guid id, string name)
            : base(id, name)
        {
        }

        /// <summary>
        /// This is the constant "ServiceFee" for every instance, whatever name was passed to the
        /// constructor.
        /// </summary>
        public override string TypeName
        {
            get { return "ServiceFee"; }
        }
    }
}
