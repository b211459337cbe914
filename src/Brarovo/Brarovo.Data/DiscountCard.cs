using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Дисконтная карта: номер (дорожка карты или шаблон номеров с символами = * ?), владелец,
    /// тип скидки карты или ценовая категория клиента
    /// </summary>
    [DataClass("DiscountCard")]
    public class DiscountCard : CachedEntity
    {
        private string track;

        private LocalizableValue name;

        private DiscountCardType type;

        private ClientPriceCategory priceCategory;

        protected DiscountCard()
        {
        }

        public DiscountCard(Guid id)
            : base(id)
        {
        }

        /// <summary>Номер карты (дорожка) или шаблон номеров</summary>
        public string Track
        {
            get { return track; }
            set { track = value; }
        }

        /// <summary>Владелец карты</summary>
        public LocalizableValue Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>Владелец карты на текущем языке</summary>
        public string NameLocal
        {
            get { return name == null ? null : name.Local; }
            set { name = new LocalizableValue(value); }
        }

        /// <summary>Тип скидки карты (null - у карты ценовая категория)</summary>
        public DiscountCardType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>Ценовая категория клиента (null - нет)</summary>
        public ClientPriceCategory PriceCategory
        {
            get { return priceCategory; }
            set { priceCategory = value; }
        }

        public override string ToString()
        {
            return track;
        }
    }
}
