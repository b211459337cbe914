using System;

namespace Brarovo.UI.PrintTemplates.Reports.Vintage
{
    /// <summary>
    /// Реквизиты отчёта о продажах: по документу (дата) или сводного за период
    /// </summary>
    public class VintageTemplateProperties : TemplateProperties
    {
        public VintageTemplateProperties(PrintTemplateHeaderSettings header, DateTime date)
            : base(header)
        {
            Date = date;
        }

        public VintageTemplateProperties(PrintTemplateHeaderSettings header, string period)
            : base(header)
        {
            Period = period;
        }

        /// <summary>Дата документа (null - сводный отчёт за период)</summary>
        public DateTime? Date { get; private set; }

        public string Period { get; private set; }

        protected override object[] SortKeys
        {
            get { return new object[] { Date, Period, Header.Name }; }
        }
    }
}
