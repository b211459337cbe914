using System;

namespace Brarovo.UI.PrintTemplates.Documents.OP12
{
    /// <summary>
    /// Реквизиты ОП-12: документа (номер, дата, счёт) или сводной формы за период; итоги по учётным ценам
    /// </summary>
    public class OP12TemplateProperties : TemplateProperties
    {
        public OP12TemplateProperties(PrintTemplateHeaderSettings header, string number, DateTime date, string account, decimal cashSum,
            decimal totalSum, decimal creditSum, string totalSumText)
            : base(header)
        {
            Number = number;
            Date = date;
            Account = account;
            CashSum = cashSum;
            TotalSum = totalSum;
            CreditSum = creditSum;
            TotalSumText = totalSumText;
        }

        public OP12TemplateProperties(PrintTemplateHeaderSettings header, string period, decimal cashSum, decimal totalSum, decimal creditSum,
            string totalSumText)
            : base(header)
        {
            Period = period;
            CashSum = cashSum;
            TotalSum = totalSum;
            CreditSum = creditSum;
            TotalSumText = totalSumText;
        }

        public string Number { get; private set; }

        /// <summary>Дата документа (null - сводная форма за период)</summary>
        public DateTime? Date { get; private set; }

        /// <summary>Период сводной формы</summary>
        public string Period { get; private set; }

        public string Account { get; private set; }

        /// <summary>В том числе за наличный расчёт</summary>
        public decimal CashSum { get; private set; }

        /// <summary>Итого по учётным ценам</summary>
        public decimal TotalSum { get; private set; }

        /// <summary>В том числе в кредит</summary>
        public decimal CreditSum { get; private set; }

        /// <summary>Итого по учётным ценам прописью</summary>
        public string TotalSumText { get; private set; }

        protected override object[] SortKeys
        {
            get { return new object[] { Date, Number, Period, Header.Name }; }
        }
    }
}
