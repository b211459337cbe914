namespace Brarovo.UI.PrintTemplates.Documents.DiscountCards
{
    /// <summary>
    /// Реквизиты списка дисконтных карт: организация и дата печати
    /// </summary>
    public class DiscountCardsTemplateProperties : TemplateProperties
    {
        public DiscountCardsTemplateProperties(string company, string date)
            : base(null)
        {
            Company = company;
            Date = date;
        }

        /// <summary>Организация</summary>
        public string Company { get; private set; }

        /// <summary>Дата печати (текстом)</summary>
        public string Date { get; private set; }

        protected override object[] SortKeys
        {
            get { return new object[] { Company }; }
        }
    }
}
