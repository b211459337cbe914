using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Пользователь (сотрудник)
    /// </summary>
    [DataClass("User")]
    public class User : NamedEntity
    {
        private string company;

        private string taxpayerIdNumber;

        private string address;

        private Store representedStore;

        private bool representsFranchiseConnectionGroup;

        protected User()
        {
        }

        public User(Guid id, string name)
            : base(id, name)
        {
        }

        /// <summary>Организация (для контрагента - юридического лица)</summary>
        public string Company
        {
            get { return company; }
            set { company = value; }
        }

        /// <summary>ИНН</summary>
        public string TaxpayerIdNumber
        {
            get { return taxpayerIdNumber; }
            set { taxpayerIdNumber = value; }
        }

        /// <summary>Адрес</summary>
        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        /// <summary>Склад, который представляет пользователь (внутренний поставщик); null - никакой</summary>
        public Store RepresentedStore
        {
            get { return representedStore; }
            set { representedStore = value; }
        }

        /// <summary>Поставщик представляет группу связи франшизы (документы с группой идут через него)</summary>
        public bool RepresentsFranchiseConnectionGroup
        {
            get { return representsFranchiseConnectionGroup; }
            set { representsFranchiseConnectionGroup = value; }
        }

        /// <summary>
        /// Склад, который представляет пользователь; false, если он не представляет склад
        /// </summary>
        public bool TryGetRepresentedStore(out Store store)
        {
            store = representedStore;
            return store != null;
        }

        /// <summary>Табельный номер (код)</summary>
        public string Code { get; set; }

        /// <summary>Фамилия</summary>
        public string LastName { get; set; }

        /// <summary>Имя</summary>
        public string FirstName { get; set; }

        /// <summary>Отчество</summary>
        public string MiddleName { get; set; }

        /// <summary>Пол</summary>
        public Gender Gender { get; set; }

        /// <summary>День рождения</summary>
        public DateInfo Birthday { get; set; }

        /// <summary>Телефон</summary>
        public string Phone { get; set; }

        /// <summary>Мобильный телефон</summary>
        public string CellPhone { get; set; }

        /// <summary>Электронная почта</summary>
        public string Email { get; set; }

        /// <summary>Основная роль (должность)</summary>
        public Role MainRole { get; set; }

        /// <summary>Вид поставщика (для поставщика)</summary>
        public SupplierType SupplierType { get; set; }

        /// <summary>Ценовая категория (для покупателя)</summary>
        public ClientPriceCategory PriceCategory { get; set; }

        /// <summary>Дата приёма на работу</summary>
        public DateTime? HireDate { get; set; }

        /// <summary>Юридическое лицо, в котором работает сотрудник</summary>
        public JurPerson JurPerson { get; set; }

        /// <summary>Примечание</summary>
        public string Note { get; set; }

        /// <summary>Концепция</summary>
        public Conception Conception { get; set; }

        /// <summary>Карта для входа в систему</summary>
        public Card AuthCard { get; set; }

        /// <summary>ПИН-код</summary>
        public string Pin { get; set; }

        /// <summary>Имя для входа</summary>
        public string LoginName { get; set; }

        /// <summary>Паспортные данные</summary>
        public PassportInfo PassportInfo { get; set; }

        /// <summary>КПП</summary>
        public string AccountingReasonCode { get; set; }

        /// <summary>ОКПО</summary>
        public string BusinessClassificationCode { get; set; }

        /// <summary>ОКВЭД</summary>
        public string EconomicActivityClassificationCode { get; set; }

        /// <summary>Банк</summary>
        public string Bank { get; set; }

        /// <summary>БИК</summary>
        public string Bik { get; set; }

        /// <summary>Расчётный счёт</summary>
        public string SettlementAccount { get; set; }

        /// <summary>Корреспондентский счёт</summary>
        public string CorrespondentAccount { get; set; }

        /// <summary>Юридический адрес</summary>
        public string LegalAddress { get; set; }

        /// <summary>Фактический адрес</summary>
        public string ActualAddress { get; set; }

        /// <summary>IBAN</summary>
        public string Iban { get; set; }

        /// <summary>SWIFT/BIC</summary>
        public string SwiftBic { get; set; }

        /// <summary>Регистрационный номер</summary>
        public string RegistrationNumber { get; set; }
    }
}
