using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;

namespace Brarovo.UI.DiscountCards
{
    /// <summary>
    /// Строки списка дисконтных карт (источник данных грида)
    /// </summary>
    public class CardList : List<DiscountCardRecord>
    {
        /// <summary>
        /// Строка карты (карты равны по Id); null - карты в списке нет
        /// </summary>
        public DiscountCardRecord GetRecordByCard(DiscountCard card)
        {
            return this.FirstOrDefault(record => record.Card.Equals(card));
        }
    }
}
