/*
 * A legal entity's requisites for printing: names, Russian registration and classification codes,
 * address, bank details including international IBAN and SWIFT/BIC, and a link to a corporation.
 */
using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Юридическое лицо для печати
    /// </summary>
    [Description("Юридическое лицо")]
    public class ModelJurPerson
    {
        [Description("Название")]
        public string Name { get; set; }

        /// <summary>
        /// Every code and account number is held as a string, so leading zeros are kept and nothing
        /// checks length or format.
        /// </summary>
        [Description("ИНН")]
        public string Inn { get; set; }

        [Description("КПП")]
        public string AccountingReasonCode { get; set; }

        [Description("ОКПО")]
        public string BusinessClassificationCode { get; set; }

        [Description("ОКВЭД")]
        public string EconomicActivityClassificationCode { get; set; }

        [Description("Адрес")]
        public string Address { get; set; }

        /// <summary>
        /// The settlement account, BIK, bank and correspondent account are four independent
        /// strings; none of them is checked against the others.
        /// </summary>
        [Description("Расчётный счёт")]
        public string SettlementAccount { get; set; }

        [Description("БИК")]
        public string Bik { get; set; }

        [Description("Банк")]
        public string Bank { get; set; }

        [Description("Корреспондентский счёт")]
        public string CorrespondentAccount { get; set; }

        [Description("Описание")]
        public string Description { get; set; }

        /// <summary>
        /// Null when the entity has no corporation set.
        /// </summary>
        [Description("Корпорация")]
        public ModelCorporation Corporation { get; set; }

        /// <summary>
        /// IBAN and SWIFT/BIC sit beside the domestic bank fields; either set may be left null.
        /// </summary>
        [Description("IBAN")]
        public string Iban { get; set; }

        [Description("SWIFT/BIC")]
        public string SwiftBic { get; set; }

        [Description("Регистрационный номер")]
        public string RegistrationNumber { get; set; }
    }
}
