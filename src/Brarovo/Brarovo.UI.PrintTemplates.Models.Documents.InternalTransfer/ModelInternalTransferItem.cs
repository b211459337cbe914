/*
 * Transfer line for templates: the shared document line fields plus the balances on the sending
 * and receiving stores before the document, each labelled by its Description.
 */
using System.ComponentModel;
using Brarovo.UI.PrintTemplates.Models.Documents;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Documents.InternalTransfer
{
    /// <summary>
    /// Строка документа «Внутреннее перемещение» для печати
    /// </summary>
    [Description("Строка")]
    public class ModelInternalTransferItem : BaseModelDocumentItem
    {
        [Description("Остаток на складе-отправителе до документа")]
        public decimal AmountFrom { get; set; }

        [Description("Остаток на складе-получателе до документа")]
        public decimal AmountTo { get; set; }
    }
}
