/*
 * Holds one export batch: the column definitions, the rows to write and each document's row count.
 * Records starts null, so ContainData throws until a converter assigns it.
 */
using System.Collections;
using System.Collections.Generic;
using Brarovo.Export;

namespace BrarovoExport.Core
{
    public class Csv1CData
    {
        public Csv1CData(List<DocumentPreviewItemInfo> headersInfo)
        {
            HeadersInfo = headersInfo;
            DocsInfo = new List<ExternalDocInfo>();
        }

        public IList Records { get; set; }

        public List<DocumentPreviewItemInfo> HeadersInfo { get; private set; }

        public List<ExternalDocInfo> DocsInfo { get; set; }

        public bool ContainData()
        {
            return Records.Count > 0;
        }
    }
}
