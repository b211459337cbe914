/*
 * Two per-terminal timings in whole minutes: how long an order cooks and how long delivery takes
 * by default. Both come in through the constructor and can be changed by setters.
 */
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Настройки терминала доставки
    /// </summary>
    [DataClass("DeliveryTerminalSettings")]
    public class DeliveryTerminalSettings
    {
        /// <summary>
        /// Plain int with no check, so zero or negative minutes are kept; the unit is minutes,
        /// unlike the millisecond longs of CookingPlaceType.
        /// </summary>
        private int cookingTimeInMinutes;

        private int deliveryDurationInMinutes;

        protected DeliveryTerminalSettings()
        {
        }

        public DeliveryTerminalSettings(int cookingTimeInMinutes, int deliveryDurationInMinutes)
        {
            this.cookingTimeInMinutes = cookingTimeInMinutes;
            this.deliveryDurationInMinutes = deliveryDurationInMinutes;
        }

        /// <summary>Время приготовления заказа, мин</summary>
        public int CookingTimeInMinutes
        {
            get { return cookingTimeInMinutes; }
            set { cookingTimeInMinutes = value; }
        }

        /// <summary>Продолжительность доставки по умолчанию, мин</summary>
        public int DeliveryDurationInMinutes
        {
            get { return deliveryDurationInMinutes; }
            set { deliveryDurationInMinutes = value; }
        }
    }
}
