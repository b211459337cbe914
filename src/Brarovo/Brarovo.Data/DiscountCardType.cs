using System;
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Скидка (надбавка) по дисконтной карте. Положительные процент и сумма - скидка, отрицательные - надбавка.
    /// </summary>
    [DataClass("DiscountCardType")]
    public class DiscountCardType : DiscountType
    {
        private decimal? percent;

        private decimal? sum;

        private int numOfPrintedDigits;

        private LocalizableValue comment = new LocalizableValue(string.Empty);

        private bool isCategorisedDiscount;

        private bool printDetailedInPrecheque;

        private int? applicationPriority;

        private bool canBeAppliedSelectively;

        private decimal? minOrderSum;

        private DiscountCardMode mode;

        private bool isMidaRex1Discount;

        private bool isDefaultMidaRex1;

        private Dictionary<ProductCategory, decimal> categoryToPercent = new Dictionary<ProductCategory, decimal>();

        protected DiscountCardType()
        {
        }

        public DiscountCardType(Guid id, string name)
            : base(id, name)
        {
        }

        public override string TypeName
        {
            get { return "DiscountCard"; }
        }

        /// <summary>Процент скидки (надбавки - со знаком минус)</summary>
        public decimal? Percent
        {
            get { return percent; }
            set { percent = value; }
        }

        /// <summary>Сумма скидки (надбавки - со знаком минус) в режимах с суммой</summary>
        public decimal? Sum
        {
            get { return sum; }
            set { sum = value; }
        }

        /// <summary>Сколько последних цифр номера карты печатается</summary>
        public int NumOfPrintedDigits
        {
            get { return numOfPrintedDigits; }
            set { numOfPrintedDigits = value; }
        }

        /// <summary>Комментарий</summary>
        public LocalizableValue Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        /// <summary>Скидка задана по категориям продуктов (<see cref="CategoryToPercent"/>)</summary>
        public bool IsCategorisedDiscount
        {
            get { return isCategorisedDiscount; }
            set { isCategorisedDiscount = value; }
        }

        /// <summary>Печатать скидку по категориям в пречеке подробно</summary>
        public bool PrintDetailedInPrecheque
        {
            get { return printDetailedInPrecheque; }
            set { printDetailedInPrecheque = value; }
        }

        /// <summary>Приоритет последовательного применения (null - скидка применяется параллельно)</summary>
        public int? ApplicationPriority
        {
            get { return applicationPriority; }
            set { applicationPriority = value; }
        }

        /// <summary>Можно применить к выбранным блюдам</summary>
        public bool CanBeAppliedSelectively
        {
            get { return canBeAppliedSelectively; }
            set { canBeAppliedSelectively = value; }
        }

        /// <summary>Минимальная сумма заказа (null - без ограничения)</summary>
        public decimal? MinOrderSum
        {
            get { return minOrderSum; }
            set { minOrderSum = value; }
        }

        /// <summary>Режим: процент, фиксированная сумма или сумма, заданная кассиром</summary>
        public DiscountCardMode Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        /// <summary>Системная скидка программы лояльности MidaRex1</summary>
        public bool IsMidaRex1Discount
        {
            get { return isMidaRex1Discount; }
            set { isMidaRex1Discount = value; }
        }

        /// <summary>Скидка MidaRex1 по умолчанию (её нельзя менять)</summary>
        public bool IsDefaultMidaRex1
        {
            get { return isDefaultMidaRex1; }
            set { isDefaultMidaRex1 = value; }
        }

        /// <summary>Процент скидки (надбавки - со знаком минус) по категориям продуктов</summary>
        public IDictionary<ProductCategory, decimal> CategoryToPercent
        {
            get { return categoryToPercent; }
        }
    }
}
