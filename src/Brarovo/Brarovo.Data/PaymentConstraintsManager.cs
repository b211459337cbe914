using Brarovo.Framework.Rpc;
using Brarovo.Framework.Rpc.Caller;

namespace Brarovo.Data
{
    /// <summary>
    /// Сервис сервера "paymentConstraints": какими типами оплаты можно оплатить заказ со скидкой
    /// </summary>
    public class PaymentConstraintsManager
    {
        private readonly RemoteMethodCaller setConstraintCaller;

        internal PaymentConstraintsManager()
        {
            setConstraintCaller = new RemoteMethodCaller("paymentConstraints", "setConstraint");
            setConstraintCaller.AddArg("paymentType", typeof(PaymentType));
            setConstraintCaller.AddArg("discountType", typeof(DiscountType));
            setConstraintCaller.AddArg("unbound", typeof(bool));
        }

        /// <summary>Запретить (unbound) или разрешить оплату заказа со скидкой discountType типом оплаты paymentType</summary>
        public IServiceMethodCall<object> SetConstraint(PaymentType paymentType, DiscountType discountType, bool unbound)
        {
            return setConstraintCaller.CreateCall<object>(paymentType, discountType, unbound);
        }
    }
}
