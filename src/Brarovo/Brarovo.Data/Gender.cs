using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Пол. Значения - статические экземпляры; при чтении с сервера
    /// подставляется тот же экземпляр, поэтому значения можно сравнивать через ==.
    /// </summary>
    [DataClass("Gender")]
    public sealed class Gender : IObjectReference
    {
        /// <summary>Не указан</summary>
        public static readonly Gender NOT_SPECIFIED = new Gender("NOT_SPECIFIED", "Не указан");

        /// <summary>Мужской</summary>
        public static readonly Gender MALE = new Gender("MALE", "Мужской");

        /// <summary>Женский</summary>
        public static readonly Gender FEMALE = new Gender("FEMALE", "Женский");

        public static readonly IEnumerable<Gender> VALUES = new[] { NOT_SPECIFIED, MALE, FEMALE };

        private readonly string name;

        [NonSerialized]
        private readonly string localName;

        private Gender(string name, string localName)
        {
            this.name = name;
            this.localName = localName;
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
