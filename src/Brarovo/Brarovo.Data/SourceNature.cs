/*
 * A cached entity for a product's country of origin. It holds a numeric code, a name, and
 * three-letter and two-letter codes, all as strings that can be changed freely. ToString returns
 * the name, so the name is what appears wherever the object is turned into text.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Происхождение продукта (страна по ОКСМ)
    /// </summary>
    [DataClass("SourceNature")]
    public class SourceNature : CachedEntity
    {
        private string code;

        private string name;

        private string threeLettersCode;

        private string twoLettersCode;

        protected SourceNature()
        {
        }

        /// <summary>
        /// Stores the four strings exactly as given, with no length or format checks, so a
        /// three-letter code of any length is accepted.
        /// </summary>
        public SourceNature(Guid id, string code, string name, string threeLettersCode, string twoLettersCode)
            : base(id)
        {
            this.code = code;
            this.name = name;
            this.threeLettersCode = threeLettersCode;
            this.twoLettersCode = twoLettersCode;
        }

        /// <summary>Цифровой код</summary>
        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        /// <summary>Название</summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>Трёхбуквенный код</summary>
        public string ThreeLettersCode
        {
            get { return threeLettersCode; }
            set { threeLettersCode = value; }
        }

        /// <summary>Двухбуквенный код</summary>
        public string TwoLettersCode
        {
            get { return twoLettersCode; }
            set { twoLettersCode = value; }
        }

        /// <summary>
        /// Returns null when the name is unset, for example after the protected constructor, or
        /// when null was passed in.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }
}
