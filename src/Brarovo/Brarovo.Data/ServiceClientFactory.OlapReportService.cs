/*
 * Adds an OlapReportService client to ServiceClientFactory. It is built once at type
 * initialisation and returned by every property read.
 */
namespace Brarovo.Data
{
    public static partial class ServiceClientFactory
    {
        private static readonly OlapReportService olapReportService = new OlapReportService();

        /// <summary>Отчёты OLAP</summary>
        public static OlapReportService OlapReportService
        {
            get { return olapReportService; }
        }
    }
}
