using System.Linq;
using Brarovo.Data;

namespace Brarovo.Common.Models
{
    /// <summary>
    /// Штрихкод строки документа: штрихкод продукта и его фасовка
    /// </summary>
    public class BarcodeRecord
    {
        public BarcodeRecord(BarcodeContainer barcodeContainer)
        {
            BarcodeContainer = barcodeContainer;
        }

        /// <summary>Штрихкод продукта и фасовка</summary>
        public BarcodeContainer BarcodeContainer { get; private set; }

        /// <summary>
        /// Штрихкод строки: тот, по которому добавили продукт, а без него - первый штрихкод продукта в фасовке строки
        /// (основной единицы измерения, если у строки нет фасовки); null, если такого штрихкода у продукта нет
        /// </summary>
        public static BarcodeRecord Of(Product product, string barcode, Container container)
        {
            if (product == null || product.Barcodes == null)
            {
                return null;
            }

            BarcodeContainer found;
            if (barcode == null || !product.Barcodes.TryGetValue(barcode, out found))
            {
                var containerId = container == null ? System.Guid.Empty : container.Id;
                found = product.Barcodes.Values.FirstOrDefault(b => (b.Container == null ? System.Guid.Empty : b.Container.Id) == containerId);
            }

            return found == null ? null : new BarcodeRecord(found);
        }

        public override string ToString()
        {
            return BarcodeContainer.Barcode;
        }
    }
}
