using System;

namespace Brarovo.UI.PrintTemplates.Documents.ProductsExpenseList
{
    /// <summary>
    /// Реквизиты ведомости расхода продуктов: документа (номер, дата) или сводной за период
    /// </summary>
    public class ProductsExpenseListTemplateProperties : TemplateProperties
    {
        public ProductsExpenseListTemplateProperties(PrintTemplateHeaderSettings header, string number, DateTime date)
            : base(header)
        {
            Number = number;
            Date = date;
        }

        public ProductsExpenseListTemplateProperties(PrintTemplateHeaderSettings header, string period)
            : base(header)
        {
            Period = period;
        }

        public string Number { get; private set; }

        /// <summary>Дата документа (null - сводная ведомость за период)</summary>
        public DateTime? Date { get; private set; }

        public string Period { get; private set; }

        protected override object[] SortKeys
        {
            get { return new object[] { Date, Number, Period, Header.Name }; }
        }
    }
}
