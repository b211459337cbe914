using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Brarovo.Framework.Data
{
    /// <summary>
    /// Значение данных сервера в духе перечисления Java: статические экземпляры с именем (как на сервере) и
    /// названием на языке пользователя. Сериализуется только имя; при чтении подставляется тот же статический
    /// экземпляр, поэтому значения можно сравнивать через ==.
    /// </summary>
    public abstract class StaticValue<T> : IObjectReference where T : StaticValue<T>
    {
        private static readonly List<T> Instances = new List<T>();

        protected readonly string name;

        [NonSerialized]
        private readonly string localName;

        protected StaticValue(string name, string localName)
        {
            this.name = name;
            this.localName = localName;
            Instances.Add((T)this);
        }

        public object GetRealObject(StreamingContext context)
        {
            RuntimeHelpers.RunClassConstructor(typeof(T).TypeHandle);
            return Instances.First(v => v.name == name);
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
