/*
 * Describes one row of the goods report labelled TORG-29 for printing. It holds a direction flag,
 * the source document through the nested DocumentInfo, revenue and expense accounts, and the
 * transaction type. It also holds the income and outgoing stores, names, document sums, and the
 * product line with quantity, cost and VAT.
 */
using System;
using System.ComponentModel;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Reports.Trade
{
    /// <summary>
    /// Строка отчёта «Товарный отчёт (ТОРГ-29)» для печати
    /// </summary>
    [Description("Строка")]
    public class ModelTradeReportItem
    {
        /// <summary>
        /// IsIncome is a plain flag, and the class keeps both IncomeStore and OutgoneStore whatever
        /// its value.
        /// </summary>
        [Description("Приход")]
        public bool IsIncome { get; set; }

        [Description("Документ")]
        public DocumentInfo Document { get; set; }

        [Description("С выручкой")]
        public bool HasProceeds { get; set; }

        [Description("Счёт выручки")]
        public ModelAccount RevenueAccount { get; set; }

        [Description("Счёт расхода")]
        public ModelAccount ExpenseAccount { get; set; }

        [Description("Тип проводки")]
        public ModelTransactionType TransactionType { get; set; }

        [Description("Склад прихода")]
        public ModelStore IncomeStore { get; set; }

        [Description("Склад расхода")]
        public ModelStore OutgoneStore { get; set; }

        [Description("Наименование")]
        public string Name { get; set; }

        [Description("Наименование в отчёте")]
        public string ReportName { get; set; }

        /// <summary>
        /// ProductSum, ContainerSum and DocumentSum are set independently, and nothing here makes
        /// the document sum equal the other two added together.
        /// </summary>
        [Description("Сумма товаров")]
        public decimal ProductSum { get; set; }

        [Description("Сумма тары")]
        public decimal ContainerSum { get; set; }

        [Description("Сумма документа")]
        public decimal DocumentSum { get; set; }

        [Description("Продукт")]
        public ModelProduct Product { get; set; }

        [Description("Количество")]
        public decimal AmountInMeasureUnit { get; set; }

        [Description("Себестоимость единицы")]
        public decimal CostPricePerUnit { get; set; }

        /// <summary>
        /// Cost, cost without VAT, VAT sum and VAT rate are stored as given and not cross-checked,
        /// so a template reads exactly what the caller computed.
        /// </summary>
        [Description("Себестоимость")]
        public decimal CostPrice { get; set; }

        [Description("Себестоимость без НДС")]
        public decimal CostPriceWithoutNds { get; set; }

        [Description("Сумма НДС")]
        public decimal NdsSum { get; set; }

        [Description("Ставка НДС, %")]
        public decimal NdsPercent { get; set; }

        /// <summary>
        /// Документ строки
        /// </summary>
        [Description("Документ")]
        public class DocumentInfo
        {
            [Description("Комментарий")]
            public string Comment { get; set; }

            [Description("Дата")]
            public DateTime Date { get; set; }

            [Description("Номер")]
            public string Num { get; set; }

            /// <summary>
            /// IncomeNum is kept apart from Num, so a document can carry both its own number and
            /// the incoming one.
            /// </summary>
            [Description("Входящий номер")]
            public string IncomeNum { get; set; }

            [Description("Тип")]
            public ModelDocumentType Type { get; set; }
        }
    }
}
