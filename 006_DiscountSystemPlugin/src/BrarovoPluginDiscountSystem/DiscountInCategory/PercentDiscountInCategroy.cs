/*
 * Holds one category's percent adjustment, where one stored magnitude plus a type string decide
 * whether it is a discount, a charge or nothing. SetDiscount and GetDiscount convert to and from a
 * signed number, positive for a discount and negative for a charge. The Type and Percent setters
 * let a bound editor change the two parts separately and correct the magnitude after each change.
 * Types lists the three resource strings used as type values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Brarovo.Plugin.DiscountSystem
{
    public sealed class PercentDiscountInCategory
    {
        static readonly Decimal MaxCharge = 100M;
        static readonly Decimal MaxDiscount = 100M;
        String type;
        Decimal percent;

        /// <summary>
        /// Builds a new list on every read, in the order none, discount, charge.
        /// </summary>
        public static ICollection Types
        {
            get
            {
                return
                    new List<String>(new[]
                        {
                            Properties.Resources.DiscountInCategoryNone,
                            Properties.Resources.DiscountInCategoryDiscount,
                            Properties.Resources.DiscountInCategoryCharge,
                        }
                        );
            }
        }


        [UsedImplicitly]
        public PercentDiscountInCategory()
        {
        }

        public PercentDiscountInCategory(Guid id, String category)
        {
            Id = id;
            Category = category;
            // Zero gives the none type, so a fresh entry starts without an adjustment.
            SetDiscount(0);
        }

        public void SetDiscount(Decimal percent)
        {
            this.percent = percent;
            // The sign picks the type and only the magnitude is kept: SetDiscount(-15) stores
            // Charge with percent 15, and GetDiscount then returns -15.
            if (percent == 0)
                type = Properties.Resources.DiscountInCategoryNone;
            else if (percent > 0)
                type = Properties.Resources.DiscountInCategoryDiscount;
            else
            {
                type = Properties.Resources.DiscountInCategoryCharge;
                this.percent *= -1;
            }
        }

        public Decimal GetDiscount()
        {
            if (type == Properties.Resources.DiscountInCategoryCharge)
                return -percent;
            if (type == Properties.Resources.DiscountInCategoryDiscount)
                return percent;
            return 0;
        }

        public bool HasValue
        {
            get { return type != Properties.Resources.DiscountInCategoryNone; }
        }

        public Guid Id { get; set; }
        public String Category { get; set; }

        public String Type
        {
            get { return type; }
            set
            {
                type = value;
                CorrectPercent();
            }
        }

        public Decimal Percent
        {
            get { return percent; }
            set
            {
                percent = value;
                CorrectPercent();
            }
        }

        /// <summary>
        /// Caps the magnitude at 100 for a charge or discount and forces it to 0 for any other
        /// type. Setting Percent while the type is none therefore yields 0, so a binder must set
        /// Type before Percent. Example: Type Discount, then Percent 150, leaves 100.
        /// </summary>
        private void CorrectPercent()
        {
            if (type == Properties.Resources.DiscountInCategoryCharge)
            {
                if (percent > 100)
                    percent = 100;
            }
            else if (type == Properties.Resources.DiscountInCategoryDiscount)
            {
                if (percent > 100)
                    percent = 100;
            }
            else
                percent = 0;
        }
    }
}
