/*
 * Event data sent after a copy, cut or paste: the operation type plus the data source row indexes
 * it affected, both set by the constructor and still writable afterwards.
 */
using System.Collections.Generic;

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGridClipboard
{
    /// <summary>
    ///     Класс с информацие для событий, связанных с буфером обмена
    /// </summary>
    public class BrarovoClipboardOperationDataInfo
    {
        public List<int> DataIndexes { get; set; }
        public BrarovoClipboardOperationType OperationType { get; set; }

        public BrarovoClipboardOperationDataInfo(BrarovoClipboardOperationType operationType, List<int> dataIndexes)
        {
            DataIndexes = dataIndexes;
            OperationType = operationType;
        }
    }
}
