using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Вид контрагента. Значения - статические экземпляры; при чтении с сервера
    /// подставляется тот же экземпляр, поэтому значения можно сравнивать через ==.
    /// </summary>
    [DataClass("CounteragentType")]
    public sealed class CounteragentType : StaticValue<CounteragentType>
    {
        /// <summary>Поставщик</summary>
        public static readonly CounteragentType SUPPLIER = new CounteragentType("SUPPLIER", "Поставщик");

        /// <summary>Покупатель</summary>
        public static readonly CounteragentType CLIENT = new CounteragentType("CLIENT", "Покупатель");

        /// <summary>Сотрудник</summary>
        public static readonly CounteragentType EMPLOYEE = new CounteragentType("EMPLOYEE", "Сотрудник");

        /// <summary>Счёт без контрагента</summary>
        public static readonly CounteragentType NONE = new CounteragentType("NONE", "Без контрагента");

        public static readonly IEnumerable<CounteragentType> VALUES = new[] { SUPPLIER, CLIENT, EMPLOYEE, NONE };

        private CounteragentType(string name, string localName)
            : base(name, localName)
        {
        }

        /// <summary>Имя значения (как на сервере)</summary>
        public string _Value
        {
            get { return name; }
        }
    }
}
