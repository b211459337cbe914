namespace Brarovo.Export
{
    /// <summary>
    /// Строка для просмотра и выгрузки: акт разбора
    /// </summary>
    public class ExternalDisassembleDocumentPreviewItem : ExternalStoreDocumentPreviewItem
    {
    }
}
