using System.ComponentModel;
using Brarovo.UI.PrintTemplates.Models.Documents;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Documents.Transformation
{
    /// <summary>
    /// Строка документа «Акт переработки» для печати
    /// </summary>
    [Description("Строка")]
    public class ModelTransformationItem : BaseModelDocumentItem
    {
    }
}
