/*
 * Lifts document-level fields onto each order dish row so that grid columns such as SessionNumber
 * bind to the row directly. Every value is read from Document when the property is accessed.
 */
using System;
using Brarovo.Data;

namespace Brarovo.Export
{
    /// <summary>
    /// Строка для просмотра и выгрузки: блюдо заказа кассовой смены
    /// </summary>
    public class ExternalOrderDocumentPreviewItem : ExternalOrderDocumentItem
    {
        public string DocumentNumber
        {
            get { return Document.Number; }
        }

        public DateTime? DocumentDate
        {
            get { return Document.Date; }
        }

        /// <summary>
        /// This and the next two properties cast Document to ExternalOrdersDocument, so they throw
        /// InvalidCastException for any other document type.
        /// </summary>
        public int SessionNumber
        {
            get { return ((ExternalOrdersDocument)Document).SessionNumber; }
        }

        public int CashRegisterNumber
        {
            get { return ((ExternalOrdersDocument)Document).CashRegisterNumber; }
        }

        public string DepartmentName
        {
            get { return ((ExternalOrdersDocument)Document).DepartmentName; }
        }
    }
}
