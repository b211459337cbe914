/*
 * Named kind of alcohol product. Its code and description are optional: they are left unset by the
 * constructor and filled in through setters.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Вид алкогольной продукции
    /// </summary>
    [DataClass("AlcoholClass")]
    public class AlcoholClass : NamedEntity
    {
        private string code;

        private string description;

        protected AlcoholClass()
        {
        }

        /// <summary>
        /// Code and Description both start as null.
        /// </summary>
        public AlcoholClass(Guid id, string name)
            : base(id, name)
        {
        }

        /// <summary>Код вида</summary>
        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        /// <summary>Описание</summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
    }
}
