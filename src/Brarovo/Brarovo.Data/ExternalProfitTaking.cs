using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Выручка кассовой смены; строки - проданные продукты (<see cref="ExternalStoreDocumentItem"/>)
    /// </summary>
    [DataClass("ExternalProfitTaking")]
    public class ExternalProfitTaking : ExternalDocument
    {
        public ExternalProfitTaking()
        {
            Type = ExternalDocumentType.PROFIT_TAKING_DOCUMENT;
        }

        /// <summary>Номер кассовой смены</summary>
        public int? SessionNumber { get; set; }

        /// <summary>Номер кассы</summary>
        public int? CashRegisterNumber { get; set; }

        /// <summary>Номер фискальной смены</summary>
        public int? SessionFiscalNumber { get; set; }

        /// <summary>Заводской номер фискального регистратора</summary>
        public string CashRegisterSerial { get; set; }

        /// <summary>Выручка за смену</summary>
        public decimal? TotalSum { get; set; }
    }
}
