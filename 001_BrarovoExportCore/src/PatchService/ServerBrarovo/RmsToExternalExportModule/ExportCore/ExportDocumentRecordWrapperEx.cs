/*
 * Groups the wrapper records that pass the condition into lists of external documents keyed by
 * document type, keeping input order. Types with no matching record have no key.
 */
using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;

namespace BrarovoExport.Core
{
 public static class ExportDocumentRecordWrapperEx
    {
        public static Dictionary<ExternalDocumentType, List<ExternalDocument>> Convert(this List<ExportDocumentRecordWrapper> rmsDocuments, 
            System.Func<ExportDocumentRecordWrapper, bool> condition)
        {
            var res = new Dictionary<ExternalDocumentType, List<ExternalDocument>>();

            foreach (var expDoc in rmsDocuments.Where(condition))
            {
                // A cash-flow record holds several cash-flow documents, and all of them go under
                // CASH_FLOW.
                if(expDoc.Record is CashFlowExportDocumentRecord)
                {
                    List<ExternalDocument> csh;

                    if (!res.TryGetValue(ExternalDocumentType.CASH_FLOW, out csh))
                    {
                        csh = new List<ExternalDocument>();
                        res.Add(ExternalDocumentType.CASH_FLOW, csh);
                    }
                    
                    csh.AddRange(((CashFlowExportDocumentRecord)expDoc.Record).CashFlows);
                    
                }
                else
                {
                    List<ExternalDocument> list;
                    // Any other record adds its single ExternalDocument under that document's own
                    // Type.
                    if (!res.TryGetValue(expDoc.ExternalDocument.Type, out list))
                    {
                        list = new List<ExternalDocument>();
                        res.Add(expDoc.ExternalDocument.Type, list);
                    }
                    list.Add(expDoc.ExternalDocument);
                }
                
            }
            return res;
        }
    }
}
