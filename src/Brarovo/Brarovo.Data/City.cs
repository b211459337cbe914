/*
 * Named city entity that has no data beyond its id and name.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Город
    /// </summary>
    [DataClass("City")]
    public class City : NamedEntity
    {
        protected City()
        {
        }

        public City(Guid id, string name)
            : base(id, name)
        {
        }
    }
}
