namespace Brarovo.Export
{
    /// <summary>
    /// Строка для просмотра и выгрузки: возвратная накладная
    /// </summary>
    public class ExternalReturnedInvoicePreviewItem : ExternalStoreDocumentPreviewItem
    {
    }
}
