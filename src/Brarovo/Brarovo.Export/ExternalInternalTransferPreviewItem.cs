using System;
using Brarovo.Data;

namespace Brarovo.Export
{
    /// <summary>
    /// Строка для просмотра и выгрузки: строка внутреннего перемещения
    /// </summary>
    public class ExternalInternalTransferPreviewItem : ExternalInternalTransferItem
    {
        public string DocumentNumber
        {
            get { return Document.Number; }
        }

        public DateTime? DocumentDate
        {
            get { return Document.Date; }
        }
    }
}
