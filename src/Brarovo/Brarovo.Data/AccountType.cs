using System;
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Тип счёта. Значения - статические экземпляры; при чтении с сервера
    /// подставляется тот же экземпляр, поэтому значения можно сравнивать через ==.
    /// </summary>
    [DataClass("AccountType")]
    public sealed class AccountType : StaticValue<AccountType>
    {
        /// <summary>Денежные средства</summary>
        public static readonly AccountType CASH = new AccountType("CASH", "Денежные средства", CounteragentType.NONE);

        /// <summary>Расчёты с покупателями</summary>
        public static readonly AccountType ACCOUNTS_RECEIVABLE = new AccountType("ACCOUNTS_RECEIVABLE", "Расчёты с покупателями", CounteragentType.CLIENT);

        /// <summary>Расчёты с поставщиками</summary>
        public static readonly AccountType ACCOUNTS_PAYABLE = new AccountType("ACCOUNTS_PAYABLE", "Расчёты с поставщиками", CounteragentType.SUPPLIER);

        /// <summary>Расчёты с сотрудниками</summary>
        public static readonly AccountType EMPLOYEES_LIABILITY = new AccountType("EMPLOYEES_LIABILITY", "Расчёты с сотрудниками", CounteragentType.EMPLOYEE);

        /// <summary>Товары и материалы (склады)</summary>
        public static readonly AccountType INVENTORY_ASSETS = new AccountType("INVENTORY_ASSETS", "Товары и материалы", CounteragentType.NONE);

        /// <summary>Доходы</summary>
        public static readonly AccountType INCOME = new AccountType("INCOME", "Доходы", CounteragentType.NONE);

        /// <summary>Расходы</summary>
        public static readonly AccountType EXPENSES = new AccountType("EXPENSES", "Расходы", CounteragentType.NONE);

        public static readonly IEnumerable<AccountType> VALUES = new[] { CASH, ACCOUNTS_RECEIVABLE, ACCOUNTS_PAYABLE, EMPLOYEES_LIABILITY, INVENTORY_ASSETS, INCOME, EXPENSES };

        [NonSerialized]
        private readonly CounteragentType counteragentType;

        private AccountType(string name, string localName, CounteragentType counteragentType)
            : base(name, localName)
        {
            this.counteragentType = counteragentType;
        }

        /// <summary>Имя значения (как на сервере)</summary>
        public string _Value
        {
            get { return name; }
        }

        /// <summary>Вид контрагента, с которым ведутся расчёты на счетах этого типа</summary>
        public CounteragentType CounteragentType
        {
            get { return counteragentType; }
        }
    }
}
