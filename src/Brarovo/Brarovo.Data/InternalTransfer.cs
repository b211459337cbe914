/*
 * Internal transfer between two stores. AbstractStoreTransferDocument receives both stores, and
 * this type only adds constructors and reports INTERNAL_TRANSFER.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Внутреннее перемещение: строки переходят со склада-отправителя на склад-получатель
    /// </summary>
    [DataClass("InternalTransfer")]
    public class InternalTransfer : AbstractStoreTransferDocument
    {
        protected InternalTransfer()
        {
        }

        public InternalTransfer(Guid id, string documentNumber, DateTime dateIncoming, string comment, Store storeFrom, Store storeTo)
            : base(id, documentNumber, dateIncoming, comment, storeFrom, storeTo)
        {
        }

        public override DocumentType DocumentType
        {
            get { return DocumentType.INTERNAL_TRANSFER; }
        }
    }
}
