/*
 * Supplies only the title of a concept-level ОП-6 form. OP6MultiReportFactory builds the fields,
 * columns, rows and totals for each container.
 */
using System.Collections.Generic;

namespace Brarovo.UI.PrintTemplates.Reports.OP6
{
    /// <summary>
    /// ОП-6 по концепциям документов типов оплаты
    /// </summary>
    public class ConceptionOP6ReportFactory : OP6MultiReportFactory
    {
        public ConceptionOP6ReportFactory(SortedDictionary<OP6TemplateProperties, IEnumerable<OP6TemplateItem>> containers)
            : base(containers)
        {
        }

        protected override string Title
        {
            get { return "Бланк перемещения продукции по концепции"; }
        }
    }
}
