using Brarovo.Data;

namespace Brarovo.UI.PrintTemplates.Models.Reports
{
    /// <summary>
    /// Строка ценников: продукт и цена (null - цена не задана)
    /// </summary>
    public interface IPriceTagRecord
    {
        /// <summary>Продукт</summary>
        Product Product { get; }

        /// <summary>Цена</summary>
        decimal? Price { get; }
    }
}
