namespace Brarovo.Export
{
    /// <summary>
    /// Строка для просмотра и выгрузки: акт приготовления
    /// </summary>
    public class ExternalProductionDocumentPreviewItem : ExternalStoreDocumentPreviewItem
    {
    }
}
