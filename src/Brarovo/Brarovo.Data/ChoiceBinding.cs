/*
 * Link from a dish to one modifier product, with the allowed, default and required amounts. The
 * modifier, limits and required flag are fixed by the constructor. The two display-related flags
 * have setters and are changed afterwards.
 */
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Модификатор блюда: продукт-модификатор и ограничения на его количество
    /// </summary>
    [DataClass("ChoiceBinding")]
    public class ChoiceBinding
    {
        private Product modifier;

        private int minimumAmount;

        private int maximumAmount;

        private int defaultAmount;

        private bool required;

        /// <summary>
        /// Not a constructor argument, so it is false until the setter is called.
        /// </summary>
        private bool childModifiersHaveMinMaxRestrictions;

        /// <summary>
        /// Also false until set.
        /// </summary>
        private bool hideIfDefaultAmount;

        protected ChoiceBinding()
        {
        }

        /// <summary>
        /// Values are stored exactly as passed, with no check of their order. For example,
        /// (modifier, 0, 3, 1, true) gives MinimumAmount 0, MaximumAmount 3, DefaultAmount 1 and
        /// Required true. The protected constructor leaves the modifier null and every amount at 0.
        /// </summary>
        public ChoiceBinding(Product modifier, int minimumAmount, int maximumAmount, int defaultAmount, bool required)
        {
            this.modifier = modifier;
            this.minimumAmount = minimumAmount;
            this.maximumAmount = maximumAmount;
            this.defaultAmount = defaultAmount;
            this.required = required;
        }

        /// <summary>Продукт-модификатор</summary>
        public Product Modifier
        {
            get { return modifier; }
        }

        /// <summary>Минимальное количество</summary>
        public int MinimumAmount
        {
            get { return minimumAmount; }
        }

        /// <summary>Максимальное количество</summary>
        public int MaximumAmount
        {
            get { return maximumAmount; }
        }

        /// <summary>Количество по умолчанию</summary>
        public int DefaultAmount
        {
            get { return defaultAmount; }
        }

        /// <summary>Обязательный модификатор</summary>
        public bool Required
        {
            get { return required; }
        }

        /// <summary>У дочерних модификаторов есть ограничения на количество</summary>
        public bool ChildModifiersHaveMinMaxRestrictions
        {
            get { return childModifiersHaveMinMaxRestrictions; }
            set { childModifiersHaveMinMaxRestrictions = value; }
        }

        /// <summary>Не печатать модификатор, если его количество равно количеству по умолчанию</summary>
        public bool HideIfDefaultAmount
        {
            get { return hideIfDefaultAmount; }
            set { hideIfDefaultAmount = value; }
        }
    }
}
