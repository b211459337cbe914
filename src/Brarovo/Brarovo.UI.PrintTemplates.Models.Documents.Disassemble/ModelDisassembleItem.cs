using System.ComponentModel;
using Brarovo.UI.PrintTemplates.Models.Documents;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Documents.Disassemble
{
    /// <summary>
    /// Строка документа «Акт разбора» для печати
    /// </summary>
    [Description("Строка")]
    public class ModelDisassembleItem : BaseModelDocumentItem
    {
    }
}
