/*
 * Account from the chart of accounts, kept as a cached entity. The constructor fixes the name and
 * code, and the name is wrapped in a LocalizableValue so that it can be read in the current
 * language. Type and Description are set separately, after construction.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Счёт плана счетов
    /// </summary>
    [DataClass("Account")]
    public class Account : CachedEntity
    {
        private LocalizableValue name;

        private string code;

        protected Account()
        {
        }

        public Account(Guid id, string name, string code)
            : base(id)
        {
            this.name = new LocalizableValue(name);
            this.code = code;
        }

        /// <summary>Название на текущем языке</summary>
        public string NameLocal
        {
            // The protected constructor leaves name null, so this returns null instead of
            // throwing. ToString relies on the same check.
            get { return name == null ? null : name.Local; }
        }

        /// <summary>Код счёта</summary>
        public string Code
        {
            get { return code; }
        }

        /// <summary>Тип счёта</summary>
        public AccountType Type { get; set; }

        /// <summary>Описание</summary>
        public string Description { get; set; }

        public override string ToString()
        {
            // Shows the localized name only, without the code.
            return NameLocal;
        }
    }
}
