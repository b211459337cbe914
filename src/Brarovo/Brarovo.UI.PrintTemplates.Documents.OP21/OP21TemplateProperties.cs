using System;

namespace Brarovo.UI.PrintTemplates.Documents.OP21
{
    /// <summary>
    /// Реквизиты ОП-21: документа (номер, дата, примечание, за наличный расчёт ли) или сводной формы за период
    /// </summary>
    public class OP21TemplateProperties : TemplateProperties
    {
        public OP21TemplateProperties(PrintTemplateHeaderSettings header, string number, DateTime date, string note, bool isCashSale)
            : base(header)
        {
            Number = number;
            Date = date;
            Note = note;
            IsCashSale = isCashSale;
        }

        public OP21TemplateProperties(PrintTemplateHeaderSettings header, string period)
            : base(header)
        {
            Period = period;
        }

        public string Number { get; private set; }

        /// <summary>Дата документа (null - сводная форма за период)</summary>
        public DateTime? Date { get; private set; }

        public string Period { get; private set; }

        public string Note { get; private set; }

        /// <summary>Реализация за наличный расчёт (иначе списание)</summary>
        public bool IsCashSale { get; private set; }

        protected override object[] SortKeys
        {
            get { return new object[] { Date, Number, Period, Header.Name }; }
        }
    }
}
