using Brarovo.UI.PrintTemplates.Models.Common;

namespace Brarovo.UI.PrintTemplates.Models.Documents.InternalTransfer
{
    /// <summary>
    /// Модель печати документа «Внутреннее перемещение»: шапка (Properties) и строки (Items)
    /// </summary>
    public class ModelInternalTransfer : ModelDocumentBase<ModelInternalTransferProperties, ModelInternalTransferItem>
    {
        public ModelInternalTransfer()
            : base(TemplateModelType.InternalTransfer)
        {
        }
    }
}
