/*
 * Holds one price tag row: a product and the price to print, which defaults to zero if never set.
 */
using System;
using System.ComponentModel;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Reports.PriceTag
{
    /// <summary>
    /// Строка отчёта «Ценник» для печати
    /// </summary>
    [Description("Строка")]
    public class ModelPriceTagItem
    {
        [Description("Продукт")]
        public ModelProduct Product { get; set; }

        [Description("Цена")]
        public decimal Price { get; set; }
    }
}
