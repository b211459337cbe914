/*
 * Gathers the data a print template may show about one user: names, contacts, role, pricing
 * category, legal person, card and login data, passport, and Russian and international banking and
 * registration codes. Every member is a plain auto-property with a Russian display label in its
 * Description attribute. Nothing is validated or derived, so the caller must fill whatever a
 * template reads.
 */
using System;
using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Пользователь (сотрудник, контрагент) для печати
    /// </summary>
    [Description("Пользователь")]
    public class ModelUser
    {
        /// <summary>
        /// Name is set separately from LastName, FirstName and MiddleName. The class does not build
        /// one from the others, so a caller may fill either form.
        /// </summary>
        [Description("Название")]
        public string Name { get; set; }

        [Description("Код")]
        public string Code { get; set; }

        [Description("Фамилия")]
        public string LastName { get; set; }

        [Description("Имя")]
        public string FirstName { get; set; }

        [Description("Отчество")]
        public string MiddleName { get; set; }

        /// <summary>
        /// Gender, Birthday, MainRole and the other print-model members are references with no
        /// initializer, so they are null until assigned.
        /// </summary>
        [Description("Пол")]
        public ModelGender Gender { get; set; }

        [Description("День рождения")]
        public ModelDateInfo Birthday { get; set; }

        [Description("Адрес")]
        public string Address { get; set; }

        [Description("Телефон")]
        public string Phone { get; set; }

        [Description("Мобильный телефон")]
        public string CellPhone { get; set; }

        [Description("Электронная почта")]
        public string Email { get; set; }

        [Description("Организация")]
        public string Company { get; set; }

        [Description("Основная роль")]
        public ModelRole MainRole { get; set; }

        [Description("Вид поставщика")]
        public ModelSupplierType SupplierType { get; set; }

        [Description("Ценовая категория")]
        public ModelClientPriceCategory PriceCategory { get; set; }

        /// <summary>
        /// DateTime is a value type, so an unset hire date is DateTime.MinValue rather than null.
        /// </summary>
        [Description("Дата приёма на работу")]
        public DateTime HireDate { get; set; }

        [Description("Юридическое лицо")]
        public ModelJurPerson JurPerson { get; set; }

        [Description("Примечание")]
        public string Note { get; set; }

        [Description("Концепция")]
        public ModelConception Conception { get; set; }

        [Description("Карта")]
        public ModelCard AuthCard { get; set; }

        [Description("ПИН-код")]
        public string Pin { get; set; }

        [Description("Имя для входа")]
        public string LoginName { get; set; }

        [Description("Паспорт")]
        public ModelPassportInfo PassportInfo { get; set; }

        /// <summary>
        /// The Russian tax and classification codes labelled INN, KPP, OKPO and OKVED are strings,
        /// so leading zeros survive and no length or checksum is enforced.
        /// </summary>
        [Description("ИНН")]
        public string TaxpayerIdNumber { get; set; }

        [Description("КПП")]
        public string AccountingReasonCode { get; set; }

        [Description("ОКПО")]
        public string BusinessClassificationCode { get; set; }

        [Description("ОКВЭД")]
        public string EconomicActivityClassificationCode { get; set; }

        /// <summary>
        /// Bank name, BIK, settlement account and correspondent account form the domestic bank
        /// details, while IBAN and SWIFT/BIC below cover the international ones.
        /// </summary>
        [Description("Банк")]
        public string Bank { get; set; }

        [Description("БИК")]
        public string Bik { get; set; }

        [Description("Расчётный счёт")]
        public string SettlementAccount { get; set; }

        [Description("Корреспондентский счёт")]
        public string CorrespondentAccount { get; set; }

        [Description("Юридический адрес")]
        public string LegalAddress { get; set; }

        [Description("Фактический адрес")]
        public string ActualAddress { get; set; }

        [Description("IBAN")]
        public string Iban { get; set; }

        [Description("SWIFT/BIC")]
        public string SwiftBic { get; set; }

        [Description("Регистрационный номер")]
        public string RegistrationNumber { get; set; }
    }
}
