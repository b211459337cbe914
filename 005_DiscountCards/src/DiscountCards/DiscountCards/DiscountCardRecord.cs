using System;
using Brarovo.Data;
using Brarovo.UI.Common;

namespace Brarovo.UI.DiscountCards
{
    /// <summary>
    /// Строка списка дисконтных карт: читает и меняет саму карту (сущность кэша), поэтому изменения карты
    /// с сервера сразу видны в строке
    /// </summary>
    public class DiscountCardRecord : IDeletable
    {
        private readonly DiscountCard card;

        /// <summary>
        /// Строка новой карты
        /// </summary>
        public DiscountCardRecord()
            : this(new DiscountCard(Guid.NewGuid()))
        {
        }

        public DiscountCardRecord(DiscountCard card)
        {
            this.card = card;
        }

        public DiscountCard Card
        {
            get { return card; }
        }

        public Guid Id
        {
            get { return card.Id; }
        }

        public bool Deleted
        {
            get { return card.Deleted; }
        }

        /// <summary>Номер карты или шаблон номеров</summary>
        public string Number
        {
            get { return card.Track; }
            set { card.Track = value; }
        }

        /// <summary>Владелец</summary>
        public string OwnerName
        {
            get { return card.NameLocal; }
            set { card.NameLocal = value; }
        }

        /// <summary>Тип карты (null - у карты ценовая категория)</summary>
        public DiscountCardType CardType
        {
            get { return card.Type; }
            set { card.Type = value; }
        }

        /// <summary>Название типа карты (пусто, если типа нет)</summary>
        public string CardTypeName
        {
            get { return card.Type == null ? string.Empty : card.Type.NameLocal; }
        }

        /// <summary>Ценовая категория клиента</summary>
        public ClientPriceCategory PriceCategory
        {
            get { return card.PriceCategory; }
            set { card.PriceCategory = value; }
        }
    }
}
