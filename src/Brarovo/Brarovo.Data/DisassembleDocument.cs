/*
 * Disassembly act whose data and constructor all belong to AbstractProductAssemblyDocument; this
 * class adds only its own document kind.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Акт разбора: исходный продукт со склада-отправителя разбирается на строки документа
    /// </summary>
    [DataClass("DisassembleDocument")]
    public class DisassembleDocument : AbstractProductAssemblyDocument
    {
        protected DisassembleDocument()
        {
        }

        public DisassembleDocument(Guid id, string documentNumber, DateTime dateIncoming, string comment, Store storeFrom, Store storeTo,
            Product product, decimal amount, MeasureUnit amountUnit, Guid? containerId)
            : base(id, documentNumber, dateIncoming, comment, storeFrom, storeTo, product, amount, amountUnit, containerId)
        {
        }

        /// <summary>
        /// Returns DISASSEMBLE_DOCUMENT for every instance, so code that checks DocumentType can
        /// tell this act apart by document kind rather than by class.
        /// </summary>
        public override DocumentType DocumentType
        {
            get { return DocumentType.DISASSEMBLE_DOCUMENT; }
        }
    }
}
