using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Пол. Значения - статические экземпляры; при чтении с сервера
    /// подставляется тот же экземпляр, поэтому значения можно сравнивать через ==.
    /// </summary>
    [DataClass("Gender")]
    public sealed class Gender : StaticValue<Gender>
    {
        /// <summary>Не указан</summary>
        public static readonly Gender NOT_SPECIFIED = new Gender("NOT_SPECIFIED", "Не указан");

        /// <summary>Мужской</summary>
        public static readonly Gender MALE = new Gender("MALE", "Мужской");

        /// <summary>Женский</summary>
        public static readonly Gender FEMALE = new Gender("FEMALE", "Женский");

        public static readonly IEnumerable<Gender> VALUES = new[] { NOT_SPECIFIED, MALE, FEMALE };

        private Gender(string name, string localName)
            : base(name, localName)
        {
        }
    }
}
