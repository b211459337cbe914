/*
 * Adds a DiscountService client to ServiceClientFactory. It is built once at type initialisation
 * and returned by every property read.
 */
namespace Brarovo.Data
{
    public static partial class ServiceClientFactory
    {
        private static readonly DiscountService discountService = new DiscountService();

        /// <summary>Типы скидок и их периоды</summary>
        public static DiscountService DiscountService
        {
            get { return discountService; }
        }
    }
}
