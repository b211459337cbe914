using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Строка списка документов: инвентаризация
    /// </summary>
    [DataClass("InventoryDocumentListRecord")]
    public class InventoryDocumentListRecord : AccountingDocumentListRecord
    {
    }
}
