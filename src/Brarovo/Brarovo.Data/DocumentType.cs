/*
 * Defines the closed set of warehouse document types as static instances on top of StaticValue.
 * Each instance gets a code string, which equals its field name, and a Russian display name, both
 * passed to the base class. The private constructor means only the fields declared here can exist,
 * and VALUES lists all twelve of them in declaration order.
 */
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Тип документа сервера (документы склада). Значения - статические экземпляры; при чтении с сервера
    /// подставляется тот же экземпляр, поэтому типы можно сравнивать через == и брать ключом словаря.
    /// </summary>
    [DataClass("DocumentType")]
    public sealed class DocumentType : StaticValue<DocumentType>
    {
        /// <summary>Приходная накладная</summary>
        public static readonly DocumentType INCOMING_INVOICE = new DocumentType("INCOMING_INVOICE", "Приходная накладная");

        /// <summary>Расходная накладная</summary>
        public static readonly DocumentType OUTGOING_INVOICE = new DocumentType("OUTGOING_INVOICE", "Расходная накладная");

        /// <summary>Акт реализации</summary>
        public static readonly DocumentType SALES_DOCUMENT = new DocumentType("SALES_DOCUMENT", "Акт реализации");

        /// <summary>Акт списания</summary>
        public static readonly DocumentType WRITEOFF_DOCUMENT = new DocumentType("WRITEOFF_DOCUMENT", "Акт списания");

        /// <summary>Возвратная накладная</summary>
        public static readonly DocumentType RETURNED_INVOICE = new DocumentType("RETURNED_INVOICE", "Возвратная накладная");

        /// <summary>Внутреннее перемещение</summary>
        public static readonly DocumentType INTERNAL_TRANSFER = new DocumentType("INTERNAL_TRANSFER", "Внутреннее перемещение");

        /// <summary>Акт приготовления</summary>
        public static readonly DocumentType PRODUCTION_DOCUMENT = new DocumentType("PRODUCTION_DOCUMENT", "Акт приготовления");

        /// <summary>Акт переработки</summary>
        public static readonly DocumentType TRANSFORMATION_DOCUMENT = new DocumentType("TRANSFORMATION_DOCUMENT", "Акт переработки");

        /// <summary>Инвентаризация</summary>
        public static readonly DocumentType INCOMING_INVENTORY = new DocumentType("INCOMING_INVENTORY", "Инвентаризация");

        /// <summary>Акт приёма услуг</summary>
        public static readonly DocumentType INCOMING_SERVICE = new DocumentType("INCOMING_SERVICE", "Акт приёма услуг");

        /// <summary>Акт оказания услуг</summary>
        public static readonly DocumentType OUTGOING_SERVICE = new DocumentType("OUTGOING_SERVICE", "Акт оказания услуг");

        /// <summary>Акт разбора</summary>
        public static readonly DocumentType DISASSEMBLE_DOCUMENT = new DocumentType("DISASSEMBLE_DOCUMENT", "Акт разбора");

        /// <summary>
        /// Static field initialisers run in textual order, so this array must stay after the twelve
        /// fields above; placed before them, it would be filled with nulls. A new type has to be
        /// added here as well, or code that enumerates VALUES will not see it.
        /// </summary>
        public static readonly IEnumerable<DocumentType> VALUES = new[]
        {
            INCOMING_INVOICE, OUTGOING_INVOICE, SALES_DOCUMENT, WRITEOFF_DOCUMENT, RETURNED_INVOICE, INTERNAL_TRANSFER,
            PRODUCTION_DOCUMENT, TRANSFORMATION_DOCUMENT, INCOMING_INVENTORY, INCOMING_SERVICE, OUTGOING_SERVICE, DISASSEMBLE_DOCUMENT
        };

        /// <summary>
        /// Private, so the twelve static fields are the only instances.
        /// </summary>
        private DocumentType(string name, string localName)
            : base(name, localName)
        {
        }

        /// <summary>
        /// Exposes the code string, for example "SALES_DOCUMENT" for SALES_DOCUMENT, taken from the
        /// name field that the base constructor stores.
        /// </summary>
        public string Name
        {
            get { return name; }
        }
    }
}
