/*
 * Exposes one shared TemplateReportService. Its three remote-method callers are configured only
 * once and are then reused for every create, update and set-deleted call.
 */
namespace Brarovo.Data
{
    public static partial class ServiceClientFactory
    {
        private static readonly TemplateReportService templateReportService = new TemplateReportService();

        /// <summary>Пользовательские шаблоны печати</summary>
        public static TemplateReportService TemplateReportService
        {
            get { return templateReportService; }
        }
    }
}
