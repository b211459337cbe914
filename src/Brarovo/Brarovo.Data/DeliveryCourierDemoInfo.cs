/*
 * Carries one read-only flag that tells whether the current user is a demonstration courier; only
 * the public constructor sets it.
 */
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Сведения о демонстрационном курьере
    /// </summary>
    [DataClass("DeliveryCourierDemoInfo")]
    public class DeliveryCourierDemoInfo
    {
        private bool isDemoCourier;

        /// <summary>
        /// Leaves the flag false, so an instance built this way reports a regular courier.
        /// </summary>
        protected DeliveryCourierDemoInfo()
        {
        }

        public DeliveryCourierDemoInfo(bool isDemoCourier)
        {
            this.isDemoCourier = isDemoCourier;
        }

        /// <summary>Текущий пользователь - демонстрационный курьер (demo_courier)</summary>
        public bool IsDemoCourier
        {
            get { return isDemoCourier; }
        }
    }
}
