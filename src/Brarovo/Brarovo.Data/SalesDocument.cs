/*
 * Represents a sales act, an outgoing document that passes all six constructor arguments to
 * AbstractOutgoingDocument and adds only a fixed document type.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Акт реализации
    /// </summary>
    [DataClass("SalesDocument")]
    public class SalesDocument : AbstractOutgoingDocument
    {
        protected SalesDocument()
        {
        }

        public SalesDocument(Guid id, string documentNumber, DateTime dateIncoming, string comment, Store defaultStore, Account accountTo)
            : base(id, documentNumber, dateIncoming, comment, defaultStore, accountTo)
        {
        }

        /// <summary>
        /// The value is fixed per class, so every instance reports SALES_DOCUMENT whatever its
        /// constructor arguments were.
        /// </summary>
        public override DocumentType DocumentType
        {
            get { return DocumentType.SALES_DOCUMENT; }
        }
    }
}
