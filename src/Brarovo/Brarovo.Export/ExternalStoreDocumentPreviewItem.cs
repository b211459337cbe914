using System;
using Brarovo.Data;

namespace Brarovo.Export
{
    /// <summary>
    /// Строка документа склада для просмотра и выгрузки: строка с данными своего документа
    /// </summary>
    public class ExternalStoreDocumentPreviewItem : ExternalStoreDocumentItem
    {
        public string DocumentNumber
        {
            get { return Document.Number; }
        }

        public DateTime? DocumentDate
        {
            get { return Document.Date; }
        }

        public string CounteragentName
        {
            get { return Document.CounteragentName; }
        }
    }
}
