using System;
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Отделение (зал) предприятия со столами; место продажи, где может действовать скидка
    /// </summary>
    [DataClass("RestaurantSection")]
    public class RestaurantSection : CachedEntity
    {
        private LocalizableValue name;

        private List<int> tables = new List<int>();

        protected RestaurantSection()
        {
        }

        public RestaurantSection(Guid id, string name)
            : base(id)
        {
            this.name = new LocalizableValue(name);
        }

        /// <summary>Название на текущем языке</summary>
        public string NameLocal
        {
            get { return name == null ? null : name.Local; }
            set { name = new LocalizableValue(value); }
        }

        /// <summary>Номера столов отделения</summary>
        public IList<int> Tables
        {
            get { return tables; }
        }

        public override string ToString()
        {
            return NameLocal;
        }
    }
}
