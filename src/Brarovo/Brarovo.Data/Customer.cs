/*
 * Delivery guest record. Name, surname and main phone come in through the constructor, while the
 * card number is set only through its setter. Every field has a public setter, so any of them can
 * change after construction, and none is checked for null or format.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Гость доставки
    /// </summary>
    [DataClass("Customer")]
    public class Customer : CachedEntity
    {
        private string name;

        private string surname;

        private string mainOrFirstPhone;

        /// <summary>
        /// Not a constructor argument, so it stays null until CardNumber is set.
        /// </summary>
        private string cardNumber;

        protected Customer()
        {
        }

        public Customer(Guid id, string name, string surname, string mainOrFirstPhone)
            : base(id)
        {
            this.name = name;
            this.surname = surname;
            this.mainOrFirstPhone = mainOrFirstPhone;
        }

        /// <summary>Имя</summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>Фамилия</summary>
        public string Surname
        {
            get { return surname; }
            set { surname = value; }
        }

        /// <summary>Основной (или первый) телефон</summary>
        public string MainOrFirstPhone
        {
            get { return mainOrFirstPhone; }
            set { mainOrFirstPhone = value; }
        }

        /// <summary>Номер дисконтной карты гостя (пусто - нет)</summary>
        public string CardNumber
        {
            get { return cardNumber; }
            set { cardNumber = value; }
        }
    }
}
