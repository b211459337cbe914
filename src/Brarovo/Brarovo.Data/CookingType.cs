/*
 * Named cooking-type record carrying one flag, Def, which marks the type as the default; reads and
 * writes go straight to the field.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Тип приготовления блюда
    /// </summary>
    [DataClass("CookingType")]
    public class CookingType : NamedEntity
    {
        private bool def;

        /// <summary>
        /// Leaves def at false, so a record made this way is not the default type until the setter
        /// runs.
        /// </summary>
        protected CookingType()
        {
        }

        public CookingType(Guid id, string name)
            : base(id, name)
        {
        }

        /// <summary>Тип по умолчанию</summary>
        public bool Def
        {
            get { return def; }
            set { def = value; }
        }
    }
}
