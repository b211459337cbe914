/*
 * Maps a host payment type to the plugin's native form, copying only its Id and local name.
 */
using Brarovo.Data;
using Brarovo.Plugin.DiscountSystem;

namespace Brarovo.PluginAdapter.DiscountSystem
{
    public static class PaymentTypeConverter
    {
        public static PaymentTypeNative Convert(PaymentType paymentType)
        {
            return new PaymentTypeNative {Name = paymentType.NameLocal, Id = paymentType.Id};
        }
    }
}
