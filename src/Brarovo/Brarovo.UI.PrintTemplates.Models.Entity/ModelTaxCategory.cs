/*
 * Pairs a tax category name with its VAT rate, which is labelled in percent and stored as given
 * without conversion.
 */
using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Налоговая категория для печати
    /// </summary>
    [Description("Налоговая категория")]
    public class ModelTaxCategory
    {
        [Description("Название")]
        public string Name { get; set; }

        [Description("Ставка НДС, %")]
        public decimal VatPercent { get; set; }
    }
}
