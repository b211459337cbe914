using System.Collections.Generic;

namespace Brarovo.UI.PrintTemplates.Reports.OP6
{
    /// <summary>
    /// ОП-6 по складам: приход на склад минус расход с него
    /// </summary>
    public class ExtraOP6ReportFactory : OP6MultiReportFactory
    {
        public ExtraOP6ReportFactory(SortedDictionary<OP6TemplateProperties, IEnumerable<OP6TemplateItem>> containers)
            : base(containers)
        {
        }

        protected override string Title
        {
            get { return "Бланк перемещения продукции по складу"; }
        }
    }
}
