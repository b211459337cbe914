/*
 * Builds a report from OLAP sales data. The sub-report supplies the row, column and aggregate
 * fields and the filters, the OLAP service builds the sales report from them, and the sub-report
 * converts the result into a report factory.
 */
using System.Linq;

using JetBrains.Annotations;

using Brarovo.Data;
using Brarovo.Framework.Common;

namespace Brarovo.UI.PrintTemplates.Utils
{
    /// <summary>
    /// Построитель отчетов по данным OLAP.
    /// </summary>
    public class OlapReportBuilder : ReportBuilder
    {
        /// <summary>
        /// Подотчет OLAP.
        /// </summary>
        [NotNull]
        private readonly IOlapSubReport subReport;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="subReport">Подотчет OLAP.</param>
        public OlapReportBuilder(IOlapSubReport subReport) { this.subReport = subReport; }

        /// <inheritdoc />
        public override IMultiReportFactory BuildReport()
        {
            // A null sub-report is caught only here, because the constructor stores its argument
            // without checking it.
            if (subReport == null) throw new BrarovoException("OlapSubReport is null.");
            var report = ServiceClientFactory.OlapReportService.BuildReport(OlapReports.SALES, null, subReport.RowFields.ToList(), subReport.ColFields.ToList(), subReport.AggregateFields.ToList(), subReport.Filters).CallSync();
            return subReport.GetData(report);
        }
    }
}
