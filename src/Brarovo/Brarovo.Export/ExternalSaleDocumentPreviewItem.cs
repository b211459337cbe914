namespace Brarovo.Export
{
    /// <summary>
    /// Строка для просмотра и выгрузки: акт реализации
    /// </summary>
    public class ExternalSaleDocumentPreviewItem : ExternalStoreDocumentPreviewItem
    {
    }
}
