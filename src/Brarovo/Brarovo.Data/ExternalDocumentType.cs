/*
 * Defines the fixed set of document kinds for export to 1C as static StaticValue instances. Store
 * document kinds are built from a server DocumentType, and its ToString() becomes their local
 * name. The four export-only kinds (revenue, cash flow, timesheet, session orders) get a fixed
 * Russian local name and leave the native type unassigned. VALUES lists all sixteen instances in
 * declaration order.
 */
using System;
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Тип документа выгрузки во внешнюю систему (1С). Документы склада соответствуют типу документа сервера
    /// (<see cref="NativeType"/>); выручка, движение денег, табель и заказы смены собираются сервером
    /// при выгрузке и своего типа документа не имеют. Значения - статические экземпляры (сравнение через ==).
    /// </summary>
    [DataClass("ExternalDocumentType")]
    public sealed class ExternalDocumentType : StaticValue<ExternalDocumentType>
    {
        /// <summary>
        /// The server type is passed in, so the display text of this kind is whatever
        /// DocumentType.SALES_DOCUMENT.ToString() returns. The same applies to each instance built
        /// from a DocumentType.
        /// </summary>
        public static readonly ExternalDocumentType SALES_DOCUMENT = new ExternalDocumentType("SALES_DOCUMENT", DocumentType.SALES_DOCUMENT);

        public static readonly ExternalDocumentType INCOMING_INVOICE = new ExternalDocumentType("INCOMING_INVOICE", DocumentType.INCOMING_INVOICE);

        public static readonly ExternalDocumentType PRODUCTION_DOCUMENT = new ExternalDocumentType("PRODUCTION_DOCUMENT", DocumentType.PRODUCTION_DOCUMENT);

        public static readonly ExternalDocumentType TRANSFORMATION_DOCUMENT = new ExternalDocumentType("TRANSFORMATION_DOCUMENT", DocumentType.TRANSFORMATION_DOCUMENT);

        public static readonly ExternalDocumentType INTERNAL_TRANSFER = new ExternalDocumentType("INTERNAL_TRANSFER", DocumentType.INTERNAL_TRANSFER);

        public static readonly ExternalDocumentType WRITEOFF_DOCUMENT = new ExternalDocumentType("WRITEOFF_DOCUMENT", DocumentType.WRITEOFF_DOCUMENT);

        public static readonly ExternalDocumentType OUTGOING_INVOICE = new ExternalDocumentType("OUTGOING_INVOICE", DocumentType.OUTGOING_INVOICE);

        /// <summary>Выручка кассовой смены</summary>
        public static readonly ExternalDocumentType PROFIT_TAKING_DOCUMENT = new ExternalDocumentType("PROFIT_TAKING_DOCUMENT", "Выручка");

        public static readonly ExternalDocumentType INCOMING_INVENTORY = new ExternalDocumentType("INCOMING_INVENTORY", DocumentType.INCOMING_INVENTORY);

        public static readonly ExternalDocumentType RETURNED_INVOICE = new ExternalDocumentType("RETURNED_INVOICE", DocumentType.RETURNED_INVOICE);

        /// <summary>Движение денежных средств</summary>
        public static readonly ExternalDocumentType CASH_FLOW = new ExternalDocumentType("CASH_FLOW", "Движение денежных средств");

        /// <summary>Табель учёта рабочего времени</summary>
        public static readonly ExternalDocumentType EMPLOYEE_TIME_ACCOUNTING = new ExternalDocumentType("EMPLOYEE_TIME_ACCOUNTING", "Табель учёта рабочего времени");

        /// <summary>Заказы кассовой смены</summary>
        public static readonly ExternalDocumentType SESSION_ORDERS = new ExternalDocumentType("SESSION_ORDERS", "Заказы кассовой смены");

        public static readonly ExternalDocumentType INCOMING_SERVICE = new ExternalDocumentType("INCOMING_SERVICE", DocumentType.INCOMING_SERVICE);

        public static readonly ExternalDocumentType OUTGOING_SERVICE = new ExternalDocumentType("OUTGOING_SERVICE", DocumentType.OUTGOING_SERVICE);

        public static readonly ExternalDocumentType DISASSEMBLE_DOCUMENT = new ExternalDocumentType("DISASSEMBLE_DOCUMENT", DocumentType.DISASSEMBLE_DOCUMENT);

        /// <summary>
        /// Listed by hand, so a new static instance must also be added here or it will not appear
        /// in VALUES.
        /// </summary>
        public static readonly IEnumerable<ExternalDocumentType> VALUES = new[]
        {
            SALES_DOCUMENT, INCOMING_INVOICE, PRODUCTION_DOCUMENT, TRANSFORMATION_DOCUMENT, INTERNAL_TRANSFER, WRITEOFF_DOCUMENT,
            OUTGOING_INVOICE, PROFIT_TAKING_DOCUMENT, INCOMING_INVENTORY, RETURNED_INVOICE, CASH_FLOW, EMPLOYEE_TIME_ACCOUNTING,
            SESSION_ORDERS, INCOMING_SERVICE, OUTGOING_SERVICE, DISASSEMBLE_DOCUMENT
        };

        /// <summary>
        /// Excluded from serialization by serializers that honor this attribute.
        /// </summary>
        [NonSerialized]
        private readonly DocumentType nativeType;

        /// <summary>
        /// Used for kinds with a server counterpart: the base gets the code name plus
        /// nativeType.ToString() as the local name.
        /// </summary>
        private ExternalDocumentType(string name, DocumentType nativeType)
            : base(name, nativeType.ToString())
        {
            this.nativeType = nativeType;
        }

        /// <summary>
        /// Used for export-only kinds: nativeType is not assigned and keeps its default.
        /// </summary>
        private ExternalDocumentType(string name, string localName)
            : base(name, localName)
        {
        }

        /// <summary>
        /// Returns the base name field, which is the first constructor argument, for example
        /// "CASH_FLOW".
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Тип документа сервера; null, если документ собирается только для выгрузки
        /// </summary>
        public DocumentType NativeType
        {
            // Holds the default value for PROFIT_TAKING_DOCUMENT, CASH_FLOW,
            // EMPLOYEE_TIME_ACCOUNTING and SESSION_ORDERS.
            get { return nativeType; }
        }
    }
}
