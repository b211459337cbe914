using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Отчёт OLAP: строки со значениями полей группировки и агрегатов по их именам
    /// </summary>
    [DataClass("Report")]
    public class Report
    {
        private List<IDictionary<string, object>> data = new List<IDictionary<string, object>>();

        protected Report()
        {
        }

        public Report(List<IDictionary<string, object>> data)
        {
            this.data = data;
        }

        public IEnumerable<IDictionary<string, object>> Data
        {
            get { return data; }
        }
    }
}
