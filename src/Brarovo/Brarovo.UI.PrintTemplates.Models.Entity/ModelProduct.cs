/*
 * A product as seen by print templates: identity (name, article, code), classification links,
 * cooking settings, prices and markup, printing flags, losses, stock limits and nutrition values.
 * Nested models such as group, category and tax category are null until set; numbers default to 0
 * and flags to false. Nothing in the class checks values against each other; it only holds them.
 */
using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Продукт для печати
    /// </summary>
    [Description("Продукт")]
    public class ModelProduct
    {
        [Description("Название")]
        public string Name { get; set; }

        [Description("Тип")]
        public ModelProductType Type { get; set; }

        [Description("Бухгалтерская категория")]
        public ModelAccountingCategory AccountingCategory { get; set; }

        /// <summary>
        /// The group is exposed under the name Parent and typed ModelProductGroup.
        /// </summary>
        [Description("Группа")]
        public ModelProductGroup Parent { get; set; }

        [Description("Артикул")]
        public string Num { get; set; }

        [Description("Код")]
        public string Code { get; set; }

        /// <summary>
        /// This is only a flag; the minute values below are stored whether or not it is set.
        /// </summary>
        [Description("Время приготовления по умолчанию")]
        public bool UseDefaultCookingTime { get; set; }

        /// <summary>
        /// Minutes as int, unlike ModelCookingPlaceType, which uses milliseconds: 20 here equals
        /// 1200000 there.
        /// </summary>
        [Description("Время приготовления, мин")]
        public int CookingTimeNormal { get; set; }

        [Description("Время приготовления в часы пик, мин")]
        public int CookingTimePeak { get; set; }

        [Description("Тип места приготовления")]
        public ModelCookingPlaceType PlaceType { get; set; }

        /// <summary>
        /// DefaultSalePrice and EstimatedPurchasePrice are separate values; PriceMarkupPercent is
        /// not computed from them here.
        /// </summary>
        [Description("Цена продажи")]
        public decimal DefaultSalePrice { get; set; }

        [Description("Основная единица измерения")]
        public ModelMeasureUnit MainUnit { get; set; }

        /// <summary>
        /// Weight per unit is in kilograms and capacity per unit in litres, as the captions state;
        /// 0.25 means 250 g or 250 ml.
        /// </summary>
        [Description("Вес единицы, кг")]
        public decimal UnitWeight { get; set; }

        [Description("Объём единицы, л")]
        public decimal UnitCapacity { get; set; }

        [Description("Полное название")]
        public string FullName { get; set; }

        [Description("Описание")]
        public string Description { get; set; }

        [Description("Название на английском")]
        public string NameEnglish { get; set; }

        [Description("Описание на английском")]
        public string DescriptionEnglish { get; set; }

        [Description("Полное название на английском")]
        public string FullNameEnglish { get; set; }

        [Description("Название для кухни")]
        public string NameKitchen { get; set; }

        [Description("Ожидаемая закупочная цена")]
        public decimal EstimatedPurchasePrice { get; set; }

        [Description("Категория")]
        public ModelProductCategory Category { get; set; }

        [Description("Налоговая категория")]
        public ModelTaxCategory TaxCategory { get; set; }

        /// <summary>
        /// A duration in hours held as an int, not a date: 48 means two days.
        /// </summary>
        [Description("Срок годности, ч")]
        public int ExpirationDate { get; set; }

        [Description("Бонусная программа")]
        public bool IsFlyerProgram { get; set; }

        [Description("Печатать при добавлении")]
        public bool PrintOnAdd { get; set; }

        [Description("Печатать в пречеке")]
        public bool PrechequePrintable { get; set; }

        [Description("Печатать в чеке")]
        public bool ChequePrintable { get; set; }

        /// <summary>
        /// Held in percent points: 30 means a 30% markup.
        /// </summary>
        [Description("Наценка, %")]
        public decimal PriceMarkupPercent { get; set; }

        [Description("Фиксированная цена")]
        public bool IsFixedSize { get; set; }

        [Description("Блюдо дня")]
        public bool IsDishOfDay { get; set; }

        [Description("Повременная оплата")]
        public bool IsTimePayProduct { get; set; }

        /// <summary>
        /// Both loss values are in percent points, so 10 means a tenth of the weight is lost.
        /// </summary>
        [Description("Потери при холодной обработке, %")]
        public decimal ColdLossPercent { get; set; }

        [Description("Потери при горячей обработке, %")]
        public decimal HotLossPercent { get; set; }

        /// <summary>
        /// Minimum and maximum stock levels are independent decimals; nothing ensures the minimum
        /// is not above the maximum.
        /// </summary>
        [Description("Минимальный остаток")]
        public decimal DefaultMinimumStoreBalanceLevel { get; set; }

        [Description("Максимальный остаток")]
        public decimal DefaultMaximumStoreBalanceLevel { get; set; }

        [Description("Тип продукта для приготовления")]
        public ModelProductTypeForCooking ProductTypeForCooking { get; set; }

        [Description("Тип приготовления")]
        public ModelCookingType CookingType { get; set; }

        /// <summary>
        /// Nutrition values are decimals that default to 0 and have no unit of their own.
        /// </summary>
        [Description("Жиры")]
        public decimal FatAmount { get; set; }

        [Description("Белки")]
        public decimal FiberAmount { get; set; }

        [Description("Углеводы")]
        public decimal CarbohydrateAmount { get; set; }

        [Description("Энергетическая ценность")]
        public decimal EnergyAmount { get; set; }

        /// <summary>
        /// A nested model that is null until it is set.
        /// </summary>
        [Description("Происхождение")]
        public ModelSourceNature SourceNature { get; set; }
    }
}
