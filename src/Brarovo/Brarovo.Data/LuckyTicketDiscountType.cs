/*
 * Lucky-ticket discount kind; it only overrides TypeName to report "LuckyTicket".
 */
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Скидка "Счастливый билет"
    /// </summary>
    [DataClass("LuckyTicketDiscountType")]
    public class LuckyTicketDiscountType : DiscountType
    {
        public override string TypeName
        {
            get { return "LuckyTicket"; }
        }
    }
}
