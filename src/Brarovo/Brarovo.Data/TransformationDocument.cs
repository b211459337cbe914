/*
 * Represents a transformation act as a product-assembly document with no state of its own. The
 * public constructor hands every argument to the base class, and only the document type it reports
 * sets it apart.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Акт переработки: исходный продукт со склада-отправителя перерабатывается в строки документа
    /// </summary>
    [DataClass("TransformationDocument")]
    public class TransformationDocument : AbstractProductAssemblyDocument
    {
        protected TransformationDocument()
        {
        }

        public TransformationDocument(Guid id, string documentNumber, DateTime dateIncoming, string comment, Store storeFrom, Store storeTo,
            Product product, decimal amount, MeasureUnit amountUnit, Guid? containerId)
            : base(id, documentNumber, dateIncoming, comment, storeFrom, storeTo, product, amount, amountUnit, containerId)
        {
        }

        public override DocumentType DocumentType
        {
            // Fixed for the class, so every instance reports the same type.
            get { return DocumentType.TRANSFORMATION_DOCUMENT; }
        }
    }
}
