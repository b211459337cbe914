using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Блюдо заказа кассовой смены
    /// </summary>
    [DataClass("ExternalOrderDocumentItem")]
    public class ExternalOrderDocumentItem : ExternalDocumentItem
    {
        /// <summary>Номер заказа</summary>
        public int? OrderNumber { get; set; }

        /// <summary>Блюдо</summary>
        public string ProductName { get; set; }

        /// <summary>Количество</summary>
        public decimal? Amount { get; set; }

        /// <summary>Сумма без скидки</summary>
        public decimal? DishSum { get; set; }

        /// <summary>Сумма со скидкой</summary>
        public decimal? DishSumAfterDiscount { get; set; }

        /// <summary>Сумма НДС</summary>
        public decimal? NdsSum { get; set; }
    }
}
