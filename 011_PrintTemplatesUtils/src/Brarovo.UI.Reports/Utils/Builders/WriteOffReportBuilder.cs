/*
 * Builds a write-off report in three steps. It takes the ids of the sub-report's documents, loads
 * those documents' transactions from the document service, and hands them to the sub-report to
 * produce the report factory.
 */
using System.Linq;

using JetBrains.Annotations;

using Brarovo.Data;
using Brarovo.Framework.Common;

namespace Brarovo.UI.PrintTemplates.Utils
{
    /// <summary>
    /// Построитель отчетов для списаний
    /// </summary>
    public class WriteOffReportBuilder : ReportBuilder
    {
        /// <summary>
        /// Подотчет списаний
        /// </summary>
        [NotNull]
        private readonly IWriteOffSubReport subReport;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="subReport">Подотчет списаний</param>
        public WriteOffReportBuilder(IWriteOffSubReport subReport) { this.subReport = subReport; }

        /// <inheritdoc />
        public override IMultiReportFactory BuildReport()
        {
            if (subReport == null) throw new BrarovoException("SalesSubReport is null.");

            // Select is deferred, so nothing runs until ToList collects the ids, in DocumentInfos
            // order, just before the service call.
            var idList = subReport.DocumentInfos.Select(di => di.Id);

            var documents = ServiceClientFactory.DocumentService.GetDocumentsTransactions(idList.ToList()).CallSync();
            return subReport.GetData(documents);
        }
    }
}
