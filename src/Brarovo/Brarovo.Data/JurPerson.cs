/*
 * Legal entity with a tax number and registration and bank details. The id and name go to
 * CorporatedEntity through the constructor. The tax number is set only at construction and is
 * read-only. The other details are settable properties that stay null until assigned.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Юридическое лицо корпорации; подразделения относятся к юридическим лицам
    /// </summary>
    [DataClass("JurPerson")]
    public class JurPerson : CorporatedEntity
    {
        /// <summary>
        /// Written only by the three-argument constructor; it stays null for an entity built with
        /// the parameterless constructor.
        /// </summary>
        private string inn;

        /// <summary>
        /// Пустое (неизвестное) юридическое лицо
        /// </summary>
        public JurPerson()
        {
        }

        /// <summary>
        /// The tax number is stored exactly as given; no format check is made here.
        /// </summary>
        public JurPerson(Guid id, string name, string inn)
            : base(id, name)
        {
            this.inn = inn;
        }

        /// <summary>ИНН</summary>
        public string Inn
        {
            // Has no setter, so changing the tax number requires constructing a new instance.
            get { return inn; }
        }

        /// <summary>КПП</summary>
        public string AccountingReasonCode { get; set; }

        /// <summary>ОКПО</summary>
        public string BusinessClassificationCode { get; set; }

        /// <summary>ОКВЭД</summary>
        public string EconomicActivityClassificationCode { get; set; }

        /// <summary>Адрес</summary>
        public string Address { get; set; }

        /// <summary>Расчётный счёт</summary>
        public string SettlementAccount { get; set; }

        /// <summary>БИК</summary>
        public string Bik { get; set; }

        /// <summary>Банк</summary>
        public string Bank { get; set; }

        /// <summary>Корреспондентский счёт</summary>
        public string CorrespondentAccount { get; set; }

        /// <summary>IBAN</summary>
        public string Iban { get; set; }

        /// <summary>SWIFT/BIC</summary>
        public string SwiftBic { get; set; }

        /// <summary>Регистрационный номер</summary>
        public string RegistrationNumber { get; set; }
    }
}
