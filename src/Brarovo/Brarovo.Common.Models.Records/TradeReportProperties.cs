using System;

namespace Brarovo.Common.Models.Records
{
    /// <summary>
    /// Параметры товарного отчёта (ТОРГ-29) для печати
    /// </summary>
    public class TradeReportProperties
    {
        /// <summary>Начало периода</summary>
        public DateTime DateFrom { get; set; }

        /// <summary>Конец периода</summary>
        public DateTime DateTo { get; set; }

        /// <summary>Сумма прихода</summary>
        public decimal IncomeSum { get; set; }

        /// <summary>Сумма расхода</summary>
        public decimal OutcomeSum { get; set; }

        /// <summary>Остаток на начало</summary>
        public decimal StartSum { get; set; }

        /// <summary>Остаток на конец</summary>
        public decimal EndSum { get; set; }
    }
}
