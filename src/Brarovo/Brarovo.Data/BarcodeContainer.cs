/*
 * Immutable pair of a product barcode and its container. It is not an entity and has no id, so it
 * is identified only by its two values.
 */
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Штрихкод продукта и фасовка, к которой он относится (null - основная единица измерения)
    /// </summary>
    [DataClass("BarcodeContainer")]
    public class BarcodeContainer
    {
        private string barcode;

        private Container container;

        protected BarcodeContainer()
        {
        }

        /// <summary>
        /// Both values are fixed here and have no setters. A null container is stored as given.
        /// </summary>
        public BarcodeContainer(string barcode, Container container)
        {
            this.barcode = barcode;
            this.container = container;
        }

        /// <summary>Штрихкод</summary>
        public string Barcode
        {
            get { return barcode; }
        }

        /// <summary>Фасовка</summary>
        public Container Container
        {
            get { return container; }
        }

        /// <summary>
        /// Lists show only the barcode. An instance built by the protected constructor returns null
        /// here.
        /// </summary>
        public override string ToString()
        {
            return barcode;
        }
    }
}
