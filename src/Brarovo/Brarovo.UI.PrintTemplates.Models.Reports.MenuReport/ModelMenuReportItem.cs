/*
 * Describes one menu report row for printing. It holds the product with its price schedule,
 * current and next price, the pricing document number and its output. It also holds the group,
 * type, category, cooking and origin references.
 */
using System;
using System.ComponentModel;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Reports.MenuReport
{
    /// <summary>
    /// Строка отчёта «Отчёт по меню» для печати
    /// </summary>
    [Description("Строка")]
    public class ModelMenuReportItem
    {
        [Description("Продукт")]
        public ModelProduct Product { get; set; }

        /// <summary>
        /// Schedule name and periods arrive as ready text, and the row keeps no schedule structure
        /// of its own.
        /// </summary>
        [Description("Расписание цен")]
        public string ScheduleName { get; set; }

        [Description("Периоды расписания")]
        public string SchedulePeriods { get; set; }

        [Description("Цена")]
        public decimal Price { get; set; }

        /// <summary>
        /// NextPrice and NextPriceDate are value types, so a row with no upcoming price still holds
        /// zero and DateTime.MinValue rather than null.
        /// </summary>
        [Description("Следующая цена")]
        public decimal NextPrice { get; set; }

        [Description("Дата следующей цены")]
        public DateTime NextPriceDate { get; set; }

        [Description("Номер приказа")]
        public string DocumentNumber { get; set; }

        /// <summary>
        /// Output is a string, unlike the decimal output in the technological chart header, so any
        /// formatting is done before it is set.
        /// </summary>
        [Description("Выход")]
        public string ProductOut { get; set; }

        [Description("Группа")]
        public ModelProductGroup Group { get; set; }

        [Description("Тип")]
        public ModelProductType Type { get; set; }

        [Description("Бухгалтерская категория")]
        public ModelAccountingCategory AccountingCategory { get; set; }

        [Description("Тип места приготовления")]
        public ModelCookingPlaceType PlaceType { get; set; }

        [Description("Единица измерения")]
        public ModelMeasureUnit MainUnit { get; set; }

        [Description("Категория")]
        public ModelProductCategory Category { get; set; }

        [Description("Налоговая категория")]
        public ModelTaxCategory TaxCategory { get; set; }

        [Description("Тип продукта для приготовления")]
        public ModelProductTypeForCooking ProductTypeForCooking { get; set; }

        [Description("Тип приготовления")]
        public ModelCookingType CookingType { get; set; }

        [Description("Происхождение")]
        public ModelSourceNature SourceNature { get; set; }
    }
}
