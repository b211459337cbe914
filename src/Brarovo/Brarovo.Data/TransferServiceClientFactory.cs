namespace Brarovo.Data
{
    /// <summary>
    /// Клиенты сервисов обмена с внешними системами
    /// </summary>
    public static class TransferServiceClientFactory
    {
        private static readonly ExportService exportService = new ExportService();

        /// <summary>Выгрузка документов во внешние системы</summary>
        public static ExportService ExportService
        {
            get { return exportService; }
        }
    }
}
