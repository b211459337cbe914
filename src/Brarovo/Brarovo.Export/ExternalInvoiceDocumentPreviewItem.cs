namespace Brarovo.Export
{
    /// <summary>
    /// Строка для просмотра и выгрузки: приходная накладная
    /// </summary>
    public class ExternalInvoiceDocumentPreviewItem : ExternalStoreDocumentPreviewItem
    {
    }
}
