/*
 * Holds the goods movement report's parameters: the period bounds, a product category and a list
 * of stores.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Reports.GoodsMove
{
    /// <summary>
    /// Параметры отчёта «Движение товаров» для печати
    /// </summary>
    [Description("Отчёт")]
    public class ModelGoodsMoveReportProperties
    {
        [Description("Начало периода")]
        public DateTime DateFrom { get; set; }

        [Description("Конец периода")]
        public DateTime DateTo { get; set; }

        [Description("Категория")]
        public ModelProductCategory Category { get; set; }

        /// <summary>
        /// Stores has no initializer, so it is null until assigned. Callers set the whole list
        /// rather than adding to an existing one.
        /// </summary>
        [Description("Склады")]
        public List<ModelStore> Stores { get; set; }
    }
}
