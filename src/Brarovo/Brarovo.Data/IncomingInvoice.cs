using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Приходная накладная: поступление продуктов от поставщика
    /// </summary>
    [DataClass("IncomingInvoice")]
    public class IncomingInvoice : AbstractInvoiceDocument
    {
        protected IncomingInvoice()
        {
        }

        public IncomingInvoice(Guid id, string documentNumber, DateTime dateIncoming, string comment, Store defaultStore, User supplier)
            : base(id, documentNumber, dateIncoming, comment, defaultStore)
        {
            Supplier = supplier;
        }

        /// <summary>Поставщик</summary>
        public User Supplier { get; set; }

        /// <summary>Номер документа поставщика</summary>
        public string IncomingDocumentNumber { get; set; }

        /// <summary>Дата документа поставщика</summary>
        public DateTime? IncomingDate { get; set; }

        /// <summary>Срок оплаты</summary>
        public DateTime? DueDate { get; set; }

        /// <summary>Сотрудник, через которого идут расчёты с поставщиком (подотчётное лицо)</summary>
        public User EmployeePassToAccount { get; set; }

        /// <summary>Счёт-фактура</summary>
        public string Invoice { get; set; }

        /// <summary>Номер товарно-транспортной накладной</summary>
        public string TransportInvoiceNumber { get; set; }

        public override DocumentType DocumentType
        {
            get { return DocumentType.INCOMING_INVOICE; }
        }

        public override Account DocAccount
        {
            get { return null; }
        }
    }
}
