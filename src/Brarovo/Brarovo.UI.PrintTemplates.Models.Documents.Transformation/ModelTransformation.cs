using Brarovo.UI.PrintTemplates.Models.Common;

namespace Brarovo.UI.PrintTemplates.Models.Documents.Transformation
{
    /// <summary>
    /// Модель печати документа «Акт переработки»: шапка (Properties) и строки (Items)
    /// </summary>
    public class ModelTransformation : ModelDocumentBase<ModelTransformationProperties, ModelTransformationItem>
    {
        public ModelTransformation()
            : base(TemplateModelType.Transformation)
        {
        }
    }
}
