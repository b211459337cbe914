/*
 * Supplies only the title of the sender–receiver ОП-6 form. All layout and summing come from
 * OP6MultiReportFactory.
 */
using System.Collections.Generic;

namespace Brarovo.UI.PrintTemplates.Reports.OP6
{
    /// <summary>
    /// ОП-6 по парам складов отправитель - получатель
    /// </summary>
    public class OP6ReportFactory : OP6MultiReportFactory
    {
        public OP6ReportFactory(SortedDictionary<OP6TemplateProperties, IEnumerable<OP6TemplateItem>> containers)
            : base(containers)
        {
        }

        protected override string Title
        {
            get { return "Бланк перемещения продукции"; }
        }
    }
}
