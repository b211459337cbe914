using Brarovo.UI.PrintTemplates.Models.Common;

namespace Brarovo.UI.PrintTemplates.Models.Documents.Production
{
    /// <summary>
    /// Модель печати документа «Акт приготовления»: шапка (Properties) и строки (Items)
    /// </summary>
    public class ModelProduction : ModelDocumentBase<ModelProductionProperties, ModelProductionItem>
    {
        public ModelProduction()
            : base(TemplateModelType.Production)
        {
        }
    }
}
