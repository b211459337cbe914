/*
 * A barcode value paired with the container it belongs to.
 */
using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Штрихкод продукта для печати
    /// </summary>
    [Description("Штрихкод")]
    public class ModelBarcodeContainer
    {
        [Description("Штрихкод")]
        public string Value { get; set; }

        /// <summary>
        /// May be null when the barcode has no container attached.
        /// </summary>
        [Description("Фасовка")]
        public ModelContainer Container { get; set; }
    }
}
