namespace Brarovo.Export
{
    /// <summary>
    /// Строка для просмотра и выгрузки: акт списания
    /// </summary>
    public class ExternalWriteoffPreviewItem : ExternalStoreDocumentPreviewItem
    {
    }
}
