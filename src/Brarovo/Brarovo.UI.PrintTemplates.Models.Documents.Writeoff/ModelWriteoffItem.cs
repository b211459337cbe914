/*
 * A write-off line: the shared warehouse line plus the balances on the sending and receiving
 * stores before the document.
 */
using System.ComponentModel;
using Brarovo.UI.PrintTemplates.Models.Documents;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Documents.Writeoff
{
    /// <summary>
    /// Строка документа «Акт списания» для печати
    /// </summary>
    [Description("Строка")]
    public class ModelWriteoffItem : BaseModelDocumentItem
    {
        /// <summary>
        /// The balances are decimals defaulting to 0; nothing here ties them to Amount.
        /// </summary>
        [Description("Остаток на складе-отправителе до документа")]
        public decimal AmountFrom { get; set; }

        [Description("Остаток на складе-получателе до документа")]
        public decimal AmountTo { get; set; }
    }
}
