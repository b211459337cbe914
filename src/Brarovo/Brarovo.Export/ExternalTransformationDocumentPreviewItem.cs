namespace Brarovo.Export
{
    /// <summary>
    /// Строка для просмотра и выгрузки: акт переработки
    /// </summary>
    public class ExternalTransformationDocumentPreviewItem : ExternalStoreDocumentPreviewItem
    {
    }
}
