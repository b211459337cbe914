using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Строка списка документов: расходный документ (расходная накладная, акт реализации)
    /// </summary>
    [DataClass("OutgoingDocumentListRecord")]
    public class OutgoingDocumentListRecord : AccountingDocumentListRecord
    {
        /// <summary>Склад, с которого продано</summary>
        public Store SalesStore { get; set; }
    }
}
