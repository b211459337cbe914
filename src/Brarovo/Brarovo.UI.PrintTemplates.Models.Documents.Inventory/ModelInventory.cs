using Brarovo.UI.PrintTemplates.Models.Common;

namespace Brarovo.UI.PrintTemplates.Models.Documents.Inventory
{
    /// <summary>
    /// Модель печати инвентаризации: шапка (Properties) и строки (Items)
    /// </summary>
    public class ModelInventory : ModelDocumentBase<ModelInventoryProperties, ModelInventoryItem>
    {
        public ModelInventory()
            : base(TemplateModelType.Inventory)
        {
        }
    }
}
