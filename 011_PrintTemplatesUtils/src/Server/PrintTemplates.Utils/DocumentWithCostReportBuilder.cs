/*
 * Report builder that fetches documents and their item costs from the document service and gives
 * both to a sub-report that shapes the print data. BuildReport asks for documents by the
 * sub-report's type-id map and for costs over every id in that map. It obtains both results
 * through CallSync and passes them to GetData.
 */
using System.Linq;
using JetBrains.Annotations;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.Security;
using Brarovo.UI.PrintTemplates.Documents.OP12;
using Brarovo.UI.PrintTemplates.Documents.OP21;
namespace Brarovo.UI.PrintTemplates.Utils
{
    public class DocumentWithCostReportBuilder: ReportBuilder
    {
        readonly IDocumentWithCostSubReport subReport;

        public DocumentWithCostReportBuilder(IDocumentWithCostSubReport subReport)
        {
            this.subReport = subReport;
        }

        public override IMultiReportFactory BuildReport()
        {
            // A null sub-report is accepted by the constructor and fails only here, when a report
            // is built.
            if (subReport == null)
            {
                throw new BrarovoException("DocumentWithCostSubReport is null.");
            }
            var data = ServiceClientFactory.DocumentService.GetDocumentsByTypes(subReport.TypeIds);
            // All ids from every type are flattened into one list for a single cost request.
            var costs = ServiceClientFactory.DocumentService.GetDocumentsItemsCosts(subReport.TypeIds.Values.SelectMany(v => v).ToList());
            return subReport.GetData(data.CallSync(), costs.CallSync());
        }
    }
}
