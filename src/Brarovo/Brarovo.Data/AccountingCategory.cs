/*
 * Named accounting category for products. Its code and system flag are not constructor arguments,
 * so they are assigned through setters after construction.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Бухгалтерская категория продуктов
    /// </summary>
    [DataClass("AccountingCategory")]
    public class AccountingCategory : NamedEntity
    {
        private string code;

        private bool system;

        protected AccountingCategory()
        {
        }

        /// <summary>
        /// Code stays null and System stays false until they are set.
        /// </summary>
        public AccountingCategory(Guid id, string name)
            : base(id, name)
        {
        }

        /// <summary>Код</summary>
        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        /// <summary>Системная категория (не редактируется пользователем)</summary>
        public bool System
        {
            get { return system; }
            set { system = value; }
        }
    }
}
