using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Продукт (блюдо, товар, модификатор)
    /// </summary>
    [DataClass("Product")]
    public class Product : NamedEntity
    {
        private decimal price;

        private string num;

        private MeasureUnit mainUnit;

        private List<Container> containers = new List<Container>();

        protected Product()
        {
        }

        public Product(Guid id, string name, decimal price)
            : base(id, name)
        {
            this.price = price;
        }

        /// <summary>Цена</summary>
        public decimal Price
        {
            get { return price; }
            set { price = value; }
        }

        /// <summary>Артикул</summary>
        public string Num
        {
            get { return num; }
            set { num = value; }
        }

        /// <summary>Основная единица измерения</summary>
        public MeasureUnit MainUnit
        {
            get { return mainUnit; }
            set { mainUnit = value; }
        }

        /// <summary>Фасовки продукта</summary>
        public List<Container> Containers
        {
            get { return containers; }
        }

        /// <summary>
        /// Фасовка по id; основная единица измерения (одна единица в упаковке), если такой фасовки у продукта нет
        /// </summary>
        public Container GetContainerById(Guid id)
        {
            return containers.FirstOrDefault(c => c.Id == id) ?? new Container(Guid.Empty, mainUnit == null ? null : mainUnit.NameLocal, 1m);
        }

        /// <summary>Тип продукта</summary>
        public ProductType Type { get; set; }

        /// <summary>Бухгалтерская категория</summary>
        public AccountingCategory AccountingCategory { get; set; }

        /// <summary>Группа, в которую входит продукт (null - корень номенклатуры)</summary>
        public ProductGroup Parent { get; set; }

        /// <summary>Код быстрого набора</summary>
        public string Code { get; set; }

        /// <summary>Время приготовления - из типа места приготовления</summary>
        public bool UseDefaultCookingTime { get; set; }

        /// <summary>Время приготовления, мин</summary>
        public int? CookingTimeNormal { get; set; }

        /// <summary>Время приготовления в часы пик, мин</summary>
        public int? CookingTimePeak { get; set; }

        /// <summary>Тип места приготовления</summary>
        public CookingPlaceType PlaceType { get; set; }

        /// <summary>Цена продажи по умолчанию</summary>
        public decimal? DefaultSalePrice { get; set; }

        /// <summary>Вес единицы измерения, кг</summary>
        public decimal UnitWeight { get; set; }

        /// <summary>Объём единицы измерения, л</summary>
        public decimal UnitCapacity { get; set; }

        /// <summary>Полное название</summary>
        public string FullName { get; set; }

        /// <summary>Описание</summary>
        public string Description { get; set; }

        /// <summary>Название на английском</summary>
        public string NameEnglish { get; set; }

        /// <summary>Описание на английском</summary>
        public string DescriptionEnglish { get; set; }

        /// <summary>Полное название на английском</summary>
        public string FullNameEnglish { get; set; }

        /// <summary>Название для кухни</summary>
        public string NameKitchen { get; set; }

        /// <summary>Ожидаемая закупочная цена</summary>
        public decimal? EstimatedPurchasePrice { get; set; }

        /// <summary>Пользовательская категория</summary>
        public ProductCategory Category { get; set; }

        /// <summary>Налоговая категория</summary>
        public TaxCategory TaxCategory { get; set; }

        /// <summary>Срок годности, ч</summary>
        public int? ExpirationDate { get; set; }

        /// <summary>Участвует в бонусной программе</summary>
        public bool IsFlyerProgram { get; set; }

        /// <summary>Печатать на кухне при добавлении в заказ</summary>
        public bool PrintOnAdd { get; set; }

        /// <summary>Печатать в пречеке</summary>
        public bool PrechequePrintable { get; set; }

        /// <summary>Печатать в чеке</summary>
        public bool ChequePrintable { get; set; }

        /// <summary>Наценка, %</summary>
        public decimal? PriceMarkupPercent { get; set; }

        /// <summary>Фиксированная цена (не меняется от размера)</summary>
        public bool IsFixedPrice { get; set; }

        /// <summary>Блюдо дня</summary>
        public bool IsDishOfDay { get; set; }

        /// <summary>Продукт с повременной оплатой</summary>
        public bool IsTimePayProduct { get; set; }

        /// <summary>Потери при холодной обработке, %</summary>
        public decimal ColdLossPercent { get; set; }

        /// <summary>Потери при горячей обработке, %</summary>
        public decimal HotLossPercent { get; set; }

        /// <summary>Минимальный остаток на складе</summary>
        public decimal? DefaultMinimumStoreBalanceLevel { get; set; }

        /// <summary>Максимальный остаток на складе</summary>
        public decimal? DefaultMaximumStoreBalanceLevel { get; set; }

        /// <summary>Тип продукта для приготовления</summary>
        public ProductTypeForCooking ProductTypeForCooking { get; set; }

        /// <summary>Тип приготовления</summary>
        public CookingType CookingType { get; set; }

        /// <summary>Жиры на 100 г</summary>
        public decimal? FatAmount { get; set; }

        /// <summary>Белки на 100 г</summary>
        public decimal? FiberAmount { get; set; }

        /// <summary>Углеводы на 100 г</summary>
        public decimal? CarbohydrateAmount { get; set; }

        /// <summary>Энергетическая ценность на 100 г, ккал</summary>
        public decimal? EnergyAmount { get; set; }

        /// <summary>Происхождение</summary>
        public SourceNature SourceNature { get; set; }

        /// <summary>Модификатор готовится вместе с блюдом</summary>
        public bool CookWithMainDish { get; set; }

        /// <summary>Цену можно задать при продаже</summary>
        public bool CanSetOpenPrice { get; set; }

        /// <summary>Коэффициент пересчёта веса единицы измерения в килограммы (1, если вес не задан)</summary>
        public decimal UnitWeightMultiplier
        {
            get { return UnitWeight != 0 ? UnitWeight : 1m; }
        }

        /// <summary>Модификаторы продукта</summary>
        public List<ChoiceBinding> Modifiers { get; set; }

        /// <summary>Модификаторы продукта (пустой список, если их нет)</summary>
        public IEnumerable<ChoiceBinding> NotNullableModifiers
        {
            get { return Modifiers ?? new List<ChoiceBinding>(); }
        }

        /// <summary>Штрихкоды продукта по значению штрихкода</summary>
        public Dictionary<string, BarcodeContainer> Barcodes { get; set; }
    }
}
