using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Заказы кассовой смены; строки - блюда заказов (<see cref="ExternalOrderDocumentItem"/>)
    /// </summary>
    [DataClass("ExternalOrdersDocument")]
    public class ExternalOrdersDocument : ExternalDocument
    {
        public ExternalOrdersDocument()
        {
            Type = ExternalDocumentType.SESSION_ORDERS;
        }

        /// <summary>Номер кассовой смены</summary>
        public int SessionNumber { get; set; }

        /// <summary>Номер кассы</summary>
        public int CashRegisterNumber { get; set; }

        /// <summary>Номер фискальной смены</summary>
        public int? SessionFiscalNumber { get; set; }

        /// <summary>Заводской номер фискального регистратора</summary>
        public string CashRegisterSerialNumber { get; set; }

        /// <summary>Id подразделения</summary>
        public string DepartmentId { get; set; }

        /// <summary>Подразделение</summary>
        public string DepartmentName { get; set; }
    }
}
