using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Отбор строк, у которых значение поля - одно из перечисленных
    /// </summary>
    [DataClass("FilterIncludeValuesCriteria")]
    public class FilterIncludeValuesCriteria : FilterCriteria
    {
        private List<string> values;

        protected FilterIncludeValuesCriteria()
        {
        }

        public FilterIncludeValuesCriteria(Guid value)
            : this(new[] { value.ToString() })
        {
        }

        public FilterIncludeValuesCriteria(IEnumerable<string> values)
        {
            this.values = values.ToList();
        }

        /// <summary>Допустимые значения (текст значения поля)</summary>
        public IEnumerable<string> Values
        {
            get { return values; }
        }
    }
}
