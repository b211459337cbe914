using Brarovo.Data;

namespace Brarovo.Common.Models
{
    /// <summary>
    /// Продукт в размере (null - продукт без шкалы размеров)
    /// </summary>
    public class ProductSizeKey
    {
        public ProductSizeKey(Product product, ProductSize productSize)
        {
            Product = product;
            ProductSize = productSize;
        }

        /// <summary>Продукт</summary>
        public Product Product { get; private set; }

        /// <summary>Размер</summary>
        public ProductSize ProductSize { get; private set; }

        /// <summary>Название продукта с размером в скобках</summary>
        public override string ToString()
        {
            return ProductSize == null ? Product.NameLocal : string.Format("{0} ({1})", Product.NameLocal, ProductSize.NameLocal);
        }
    }
}
