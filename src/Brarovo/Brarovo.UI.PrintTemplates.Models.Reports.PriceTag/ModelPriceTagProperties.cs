/*
 * Holds the price tag parameters: the date and the legal person. The date is a value type and
 * reads DateTime.MinValue when unset.
 */
using System;
using System.ComponentModel;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Reports.PriceTag
{
    /// <summary>
    /// Параметры отчёта «Ценник» для печати
    /// </summary>
    [Description("Отчёт")]
    public class ModelPriceTagProperties
    {
        [Description("Дата")]
        public DateTime Date { get; set; }

        [Description("Юридическое лицо")]
        public ModelJurPerson JurPerson { get; set; }
    }
}
