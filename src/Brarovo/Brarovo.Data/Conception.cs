/*
 * Named conception entity with an optional code, set through an auto-property.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Концепция заведения
    /// </summary>
    [DataClass("Conception")]
    public class Conception : NamedEntity
    {
        protected Conception()
        {
        }

        /// <summary>
        /// Code is not set here and stays null until assigned.
        /// </summary>
        public Conception(Guid id, string name)
            : base(id, name)
        {
        }

        /// <summary>Код</summary>
        public string Code { get; set; }
    }
}
