using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Акт приготовления: строки - приготовленная продукция; ингредиенты списываются со склада-отправителя,
    /// продукция приходуется на склад-получатель
    /// </summary>
    [DataClass("ProductionDocument")]
    public class ProductionDocument : AbstractStoreTransferDocument
    {
        protected ProductionDocument()
        {
        }

        public ProductionDocument(Guid id, string documentNumber, DateTime dateIncoming, string comment, Store storeFrom, Store storeTo)
            : base(id, documentNumber, dateIncoming, comment, storeFrom, storeTo)
        {
        }

        public override DocumentType DocumentType
        {
            get { return DocumentType.PRODUCTION_DOCUMENT; }
        }
    }
}
