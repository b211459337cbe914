using System.Collections.Generic;

namespace Brarovo.UI.PrintTemplates.Reports.OP6
{
    /// <summary>
    /// ОП-6 по концепциям, с графами по часам закрытия заказов
    /// </summary>
    public class HourlyConceptionOP6ReportFactory : OP6MultiReportFactory
    {
        public HourlyConceptionOP6ReportFactory(SortedDictionary<OP6TemplateProperties, IEnumerable<OP6TemplateItem>> containers)
            : base(containers)
        {
        }

        protected override string Title
        {
            get { return "Бланк перемещения продукции по часам"; }
        }
    }
}
