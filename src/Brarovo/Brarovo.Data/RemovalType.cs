using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Тип удаления (списания) блюд
    /// </summary>
    [DataClass("RemovalType")]
    public class RemovalType : NamedEntity
    {
        private bool writeoff;

        private bool manual;

        public RemovalType()
        {
        }

        public RemovalType(Guid id, string name)
            : base(id, name)
        {
        }

        /// <summary>Удаление со списанием продуктов</summary>
        public bool Writeoff
        {
            get { return writeoff; }
            set { writeoff = value; }
        }

        /// <summary>Тип только для ручного удаления блюд</summary>
        public bool Manual
        {
            get { return manual; }
            set { manual = value; }
        }
    }
}
