using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Юридическое лицо корпорации; подразделения относятся к юридическим лицам
    /// </summary>
    [DataClass("JurPerson")]
    public class JurPerson : CorporatedEntity
    {
        private string inn;

        /// <summary>
        /// Пустое (неизвестное) юридическое лицо
        /// </summary>
        public JurPerson()
        {
        }

        public JurPerson(Guid id, string name, string inn)
            : base(id, name)
        {
            this.inn = inn;
        }

        /// <summary>ИНН</summary>
        public string Inn
        {
            get { return inn; }
        }
    }
}
