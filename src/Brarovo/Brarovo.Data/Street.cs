/*
 * A named entity for a street that refers to its City. The city is set in the constructor and can
 * be replaced later through the property.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Улица
    /// </summary>
    [DataClass("Street")]
    public class Street : NamedEntity
    {
        private City city;

        protected Street()
        {
        }

        public Street(Guid id, string name, City city)
            : base(id, name)
        {
            // The value may be null, since the constructor stores whatever it is given.
            this.city = city;
        }

        /// <summary>Город</summary>
        public City City
        {
            get { return city; }
            set { city = value; }
        }
    }
}
