/*
 * Holds one row of the discount card list form: card number, owner and card type, as read-only
 * strings set by the constructor.
 */
namespace Brarovo.UI.PrintTemplates.Documents.DiscountCards
{
    /// <summary>
    /// Строка списка дисконтных карт
    /// </summary>
    public class DiscountCardsTemplateItem
    {
        /// <summary>
        /// Values are stored exactly as passed, including nulls.
        /// </summary>
        public DiscountCardsTemplateItem(string number, string owner, string type)
        {
            Number = number;
            Owner = owner;
            Type = type;
        }

        /// <summary>Номер карты</summary>
        public string Number { get; private set; }

        /// <summary>Владелец</summary>
        public string Owner { get; private set; }

        /// <summary>Тип карты</summary>
        public string Type { get; private set; }
    }
}
