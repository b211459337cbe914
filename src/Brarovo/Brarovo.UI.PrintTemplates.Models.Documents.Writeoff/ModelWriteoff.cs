using Brarovo.UI.PrintTemplates.Models.Common;

namespace Brarovo.UI.PrintTemplates.Models.Documents.Writeoff
{
    /// <summary>
    /// Модель печати документа «Акт списания»: шапка (Properties) и строки (Items)
    /// </summary>
    public class ModelWriteoff : ModelDocumentBase<ModelWriteoffProperties, ModelWriteoffItem>
    {
        public ModelWriteoff()
            : base(TemplateModelType.Writeoff)
        {
        }
    }
}
