namespace Brarovo.Export
{
    /// <summary>
    /// Строка для просмотра и выгрузки: акт оказания услуг
    /// </summary>
    public class ExternalOutgoingServiceDocumentPreviewItem : ExternalStoreDocumentPreviewItem
    {
    }
}
