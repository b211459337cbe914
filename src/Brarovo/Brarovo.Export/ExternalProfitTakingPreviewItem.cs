using Brarovo.Data;

namespace Brarovo.Export
{
    /// <summary>
    /// Строка для просмотра и выгрузки: продукт выручки кассовой смены
    /// </summary>
    public class ExternalProfitTakingPreviewItem : ExternalStoreDocumentPreviewItem
    {
        public int? SessionNumber
        {
            get { return ((ExternalProfitTaking)Document).SessionNumber; }
        }

        public int? CashRegisterNumber
        {
            get { return ((ExternalProfitTaking)Document).CashRegisterNumber; }
        }
    }
}
