/*
 * Adds a PaymentConstraintsManager to ServiceClientFactory. A single instance is created in a
 * static readonly field, and every read of the property returns that instance.
 */
namespace Brarovo.Data
{
    public static partial class ServiceClientFactory
    {
        private static readonly PaymentConstraintsManager paymentConstraintsManager = new PaymentConstraintsManager();

        /// <summary>Связи типов оплаты со скидками</summary>
        public static PaymentConstraintsManager PaymentConstraintsManager
        {
            get { return paymentConstraintsManager; }
        }
    }
}
