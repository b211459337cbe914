/*
 * Mutable delivery address made of a Street reference plus house and flat strings. The constructor
 * sets all three, each has a setter, and none is checked for null or empty values.
 */
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Адрес доставки
    /// </summary>
    [DataClass("DeliveryAddress")]
    public class DeliveryAddress
    {
        private Street street;

        private string house;

        /// <summary>
        /// Flat is a string, like house, so non-numeric values are kept as written.
        /// </summary>
        private string flat;

        protected DeliveryAddress()
        {
        }

        public DeliveryAddress(Street street, string house, string flat)
        {
            this.street = street;
            this.house = house;
            this.flat = flat;
        }

        /// <summary>Улица</summary>
        public Street Street
        {
            get { return street; }
            set { street = value; }
        }

        /// <summary>Дом</summary>
        public string House
        {
            get { return house; }
            set { house = value; }
        }

        /// <summary>Квартира</summary>
        public string Flat
        {
            get { return flat; }
            set { flat = value; }
        }
    }
}
