/*
 * Exposes one shared SalesReportService. Its constructor therefore prepares the salesReport
 * getSalesByDocumentIds caller only once, when the type is initialised.
 */
namespace Brarovo.Data
{
    public static partial class ServiceClientFactory
    {
        private static readonly SalesReportService salesReportService = new SalesReportService();

        /// <summary>Отчёты о продажах</summary>
        public static SalesReportService SalesReportService
        {
            get { return salesReportService; }
        }
    }
}
