using System.Collections.Generic;
using System.Linq;

namespace Brarovo.UI.PrintTemplates
{
    /// <summary>
    /// Отчёт из форм одного вида: по форме на каждую пару "реквизиты - строки"; формы идут в порядке реквизитов
    /// </summary>
    public abstract class MultiReportFactory<TProperties, TItem> : IMultiReportFactory
        where TProperties : TemplateProperties
    {
        private readonly SortedDictionary<TProperties, IEnumerable<TItem>> containers;

        protected MultiReportFactory(SortedDictionary<TProperties, IEnumerable<TItem>> containers)
        {
            this.containers = containers;
        }

        /// <summary>Реквизиты форм и их строки</summary>
        public SortedDictionary<TProperties, IEnumerable<TItem>> Containers
        {
            get { return containers; }
        }

        public IList<PrintForm> CreateForms()
        {
            return containers.Select(container => CreateForm(container.Key, container.Value.ToList())).ToList();
        }

        /// <summary>
        /// Форма по реквизитам и строкам
        /// </summary>
        protected abstract PrintForm CreateForm(TProperties properties, IList<TItem> items);
    }
}
