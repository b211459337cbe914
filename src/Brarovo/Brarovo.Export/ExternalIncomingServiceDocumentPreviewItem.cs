namespace Brarovo.Export
{
    /// <summary>
    /// Строка для просмотра и выгрузки: акт приёма услуг
    /// </summary>
    public class ExternalIncomingServiceDocumentPreviewItem : ExternalStoreDocumentPreviewItem
    {
    }
}
