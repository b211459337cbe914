using Brarovo.UI.PrintTemplates.Models.Common;

namespace Brarovo.UI.PrintTemplates.Models.Documents.Disassemble
{
    /// <summary>
    /// Модель печати документа «Акт разбора»: шапка (Properties) и строки (Items)
    /// </summary>
    public class ModelDisassemble : ModelDocumentBase<ModelDisassembleProperties, ModelDisassembleItem>
    {
        public ModelDisassemble()
            : base(TemplateModelType.Disassemble)
        {
        }
    }
}
