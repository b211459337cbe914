/*
 * Inventory header for templates: the document details plus the accounts and totals for shortages
 * and surpluses, each labelled by its Description.
 */
using System;
using System.ComponentModel;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Documents.Inventory
{
    /// <summary>
    /// Шапка инвентаризации для печати
    /// </summary>
    [Description("Документ")]
    public class ModelInventoryProperties
    {
        [Description("Номер")]
        public string Number { get; set; }

        [Description("Дата")]
        public DateTime Date { get; set; }

        [Description("Концепция")]
        public ModelConception Conception { get; set; }

        [Description("Комментарий")]
        public string Comment { get; set; }

        [Description("Склад")]
        public ModelStore DefaultStore { get; set; }

        [Description("Счёт недостач")]
        public ModelAccount ShortageAccount { get; set; }

        /// <summary>
        /// ShortageSum and SurplusSum are plain values stored as given. Nothing here derives them
        /// from the Shortage and Excess values of the lines.
        /// </summary>
        [Description("Сумма недостач")]
        public decimal ShortageSum { get; set; }

        [Description("Счёт излишков")]
        public ModelAccount SurplusAccount { get; set; }

        [Description("Сумма излишков")]
        public decimal SurplusSum { get; set; }
    }
}
