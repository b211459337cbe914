namespace Brarovo.Export
{
    /// <summary>
    /// Строка для просмотра и выгрузки: инвентаризация (расхождение по продукту)
    /// </summary>
    public class ExternalInventoryPreviewItem : ExternalStoreDocumentPreviewItem
    {
    }
}
