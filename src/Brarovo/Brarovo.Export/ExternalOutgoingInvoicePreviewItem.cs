namespace Brarovo.Export
{
    /// <summary>
    /// Строка для просмотра и выгрузки: расходная накладная
    /// </summary>
    public class ExternalOutgoingInvoicePreviewItem : ExternalStoreDocumentPreviewItem
    {
    }
}
