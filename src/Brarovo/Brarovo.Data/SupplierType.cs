using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Вид поставщика. Значения - статические экземпляры; при чтении с сервера
    /// подставляется тот же экземпляр, поэтому значения можно сравнивать через ==.
    /// </summary>
    [DataClass("SupplierType")]
    public sealed class SupplierType : IObjectReference
    {
        /// <summary>Внешний поставщик</summary>
        public static readonly SupplierType EXTERNAL = new SupplierType("EXTERNAL", "Внешний поставщик");

        /// <summary>Внутренний поставщик (склад другого подразделения)</summary>
        public static readonly SupplierType INTERNAL = new SupplierType("INTERNAL", "Внутренний поставщик");

        public static readonly IEnumerable<SupplierType> VALUES = new[] { EXTERNAL, INTERNAL };

        private readonly string name;

        [NonSerialized]
        private readonly string localName;

        private SupplierType(string name, string localName)
        {
            this.name = name;
            this.localName = localName;
        }

        /// <summary>Имя значения (как на сервере)</summary>
        public string _Value
        {
            get { return name; }
        }

        public object GetRealObject(StreamingContext context)
        {
            return VALUES.First(v => v.name == name);
        }

        /// <summary>
        /// Название значения на языке пользователя
        /// </summary>
        public override string ToString()
        {
            return localName;
        }
    }
}
