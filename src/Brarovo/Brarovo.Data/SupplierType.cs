using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Вид поставщика. Значения - статические экземпляры; при чтении с сервера
    /// подставляется тот же экземпляр, поэтому значения можно сравнивать через ==.
    /// </summary>
    [DataClass("SupplierType")]
    public sealed class SupplierType : StaticValue<SupplierType>
    {
        /// <summary>Внешний поставщик</summary>
        public static readonly SupplierType EXTERNAL = new SupplierType("EXTERNAL", "Внешний поставщик");

        /// <summary>Внутренний поставщик (склад другого подразделения)</summary>
        public static readonly SupplierType INTERNAL = new SupplierType("INTERNAL", "Внутренний поставщик");

        public static readonly IEnumerable<SupplierType> VALUES = new[] { EXTERNAL, INTERNAL };

        private SupplierType(string name, string localName)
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
