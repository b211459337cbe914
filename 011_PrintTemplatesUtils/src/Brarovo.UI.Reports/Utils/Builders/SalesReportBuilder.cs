/*
 * Builds a sales report in three steps. It collects the ids of the sub-report's documents, fetches
 * their sales from the sales report service, and lets the sub-report turn those sales into a
 * report factory.
 */
using System.Linq;

using JetBrains.Annotations;

using Brarovo.Data;
using Brarovo.Framework.Common;

namespace Brarovo.UI.PrintTemplates.Utils
{
    /// <summary>
    /// Построитель отчетов для продаж
    /// </summary>
    public class SalesReportBuilder : ReportBuilder
    {
        /// <summary>
        /// Подотчет продаж
        /// </summary>
        [NotNull]
        private readonly ISalesSubReport subReport;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="subReport">Подотчет продаж</param>
        public SalesReportBuilder(ISalesSubReport subReport) { this.subReport = subReport; }

        /// <inheritdoc />
        public override IMultiReportFactory BuildReport()
        {
            // A null sub-report is rejected only here, at build time, because the constructor
            // stores its argument without checking it.
            if (subReport == null) throw new BrarovoException("SalesSubReport is null.");

            var idList = subReport.DocumentInfos.Select(di => di.Id);

            var sales = ServiceClientFactory.SalesReportService.GetSalesByDocumentIds(idList.ToList()).CallSync();

            return subReport.GetData(sales);
        }
    }
}
