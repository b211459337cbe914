namespace Brarovo.Data
{
    /// <summary>
    /// Постоянные сервера для размеров продуктов: размер по умолчанию (продукт без шкалы размеров - null)
    /// и его коэффициент количества
    /// </summary>
    public class ProductSizeServerConstants
    {
        public static readonly ProductSizeServerConstants INSTANCE = new ProductSizeServerConstants();

        private ProductSizeServerConstants()
        {
        }

        /// <summary>Размер по умолчанию: у продукта без шкалы размеров его нет</summary>
        public ProductSize DefaultProductSize
        {
            get { return null; }
        }

        /// <summary>Коэффициент количества размера по умолчанию</summary>
        public decimal? DefaultAmountFactor
        {
            get { return 1m; }
        }
    }
}
