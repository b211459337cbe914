using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Строка списка документов: приходная накладная
    /// </summary>
    [DataClass("IncomingInvoiceListRecord")]
    public class IncomingInvoiceListRecord : AccountingDocumentListRecord
    {
    }
}
