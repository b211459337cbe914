/*
 * Holds the goods report's period and its four totals: income, outgoing, opening balance and
 * closing balance.
 */
using System;
using System.ComponentModel;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Reports.Trade
{
    /// <summary>
    /// Параметры отчёта «Товарный отчёт (ТОРГ-29)» для печати
    /// </summary>
    [Description("Отчёт")]
    public class ModelTradeReportProperties
    {
        [Description("Начало периода")]
        public DateTime DateFrom { get; set; }

        [Description("Конец периода")]
        public DateTime DateTo { get; set; }

        /// <summary>
        /// The totals are independent decimals, and the class does not derive the closing balance
        /// from the opening one plus income minus outgoing.
        /// </summary>
        [Description("Приход")]
        public decimal IncomeSum { get; set; }

        [Description("Расход")]
        public decimal OutcomeSum { get; set; }

        [Description("Остаток на начало")]
        public decimal StartSum { get; set; }

        [Description("Остаток на конец")]
        public decimal EndSum { get; set; }
    }
}
