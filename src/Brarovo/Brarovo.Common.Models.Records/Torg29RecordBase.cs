using System;
using Brarovo.Data;

namespace Brarovo.Common.Models.Records
{
    /// <summary>
    /// Строка товарного отчёта (ТОРГ-29): документ и его проводка
    /// </summary>
    public abstract class Torg29RecordBase
    {
        /// <summary>Приход (иначе расход)</summary>
        public bool IsIncome { get; set; }

        /// <summary>Комментарий документа</summary>
        public string DocumentComment { get; set; }

        /// <summary>Дата документа</summary>
        public DateTime DocumentDate { get; set; }

        /// <summary>Номер документа</summary>
        public string DocumentNumber { get; set; }

        /// <summary>Номер документа поставщика</summary>
        public string IncomingDocumentNumber { get; set; }

        /// <summary>Тип документа</summary>
        public DocumentType DocumentType { get; set; }

        /// <summary>Счёт выручки</summary>
        public Account RevenueAccount { get; set; }

        /// <summary>Счёт расхода</summary>
        public Account ExpenseAccount { get; set; }

        /// <summary>Тип проводки</summary>
        public TransactionType TransactionType { get; set; }

        /// <summary>Склад прихода</summary>
        public Store IncomeStore { get; set; }

        /// <summary>Склад расхода</summary>
        public Store OutgoneStore { get; set; }
    }
}
