using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Улица
    /// </summary>
    [DataClass("Street")]
    public class Street : CachedEntity
    {
        private LocalizableValue name;

        private City city;

        protected Street()
        {
        }

        public Street(Guid id, string name, City city)
            : base(id)
        {
            this.name = new LocalizableValue(name);
            this.city = city;
        }

        /// <summary>Название</summary>
        public LocalizableValue Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>Название на текущем языке</summary>
        public string NameLocal
        {
            get { return name == null ? null : name.Local; }
            set { name = new LocalizableValue(value); }
        }

        /// <summary>Город</summary>
        public City City
        {
            get { return city; }
            set { city = value; }
        }

        public override string ToString()
        {
            return NameLocal;
        }
    }
}
