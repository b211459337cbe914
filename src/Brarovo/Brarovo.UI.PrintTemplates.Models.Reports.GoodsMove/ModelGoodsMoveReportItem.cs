/*
 * Describes one product row of the goods movement report: the product, sale price and main unit.
 * It then holds eight movements, from opening to closing balance, each a nested DataContainer of
 * quantity, VAT and sum.
 */
using System;
using System.ComponentModel;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Reports.GoodsMove
{
    /// <summary>
    /// Строка отчёта «Движение товаров» для печати
    /// </summary>
    [Description("Строка")]
    public class ModelGoodsMoveReportItem
    {
        [Description("Продукт")]
        public ModelProduct Product { get; set; }

        [Description("Цена продажи")]
        public decimal SalePrice { get; set; }

        [Description("Единица измерения")]
        public ModelMeasureUnit MainUnit { get; set; }

        /// <summary>
        /// None of the movement containers are created here, so each stays null until the caller
        /// assigns one. A template reading an unset movement gets null, not zeros.
        /// </summary>
        [Description("Остаток на начало")]
        public DataContainer RemainsStart { get; set; }

        [Description("Приход")]
        public DataContainer Invoice { get; set; }

        [Description("Перемещения")]
        public DataContainer Transfer { get; set; }

        [Description("Реализация")]
        public DataContainer Sale { get; set; }

        [Description("Списание")]
        public DataContainer Writeoff { get; set; }

        [Description("Излишки")]
        public DataContainer InventoryExcess { get; set; }

        [Description("Недостачи")]
        public DataContainer InventoryShortage { get; set; }

        [Description("Остаток на конец")]
        public DataContainer RemainsEnd { get; set; }

        /// <summary>
        /// Количество, НДС и сумма одного вида движения
        /// </summary>
        [Description("Движение")]
        public class DataContainer
        {
            /// <summary>
            /// Amount, Nds and Sum are independent decimals defaulting to zero, and the container
            /// does not compute Sum or VAT from the others.
            /// </summary>
            [Description("Количество")]
            public decimal Amount { get; set; }

            [Description("НДС")]
            public decimal Nds { get; set; }

            [Description("Сумма")]
            public decimal Sum { get; set; }
        }
    }
}
