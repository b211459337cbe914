using System.Collections.Generic;
using Brarovo.Framework.Rpc;
using Brarovo.Framework.Rpc.Caller;

namespace Brarovo.Data
{
    /// <summary>
    /// Сервис сервера "olapReport": отчёты OLAP
    /// </summary>
    public class OlapReportService
    {
        private readonly RemoteMethodCaller buildReportCaller;

        internal OlapReportService()
        {
            buildReportCaller = new RemoteMethodCaller("olapReport", "buildReport");
            buildReportCaller.AddArg("reportType", typeof(OlapReports));
            buildReportCaller.AddArg("date", typeof(System.DateTime?));
            buildReportCaller.AddArg("rowFields", typeof(List<string>));
            buildReportCaller.AddArg("columnFields", typeof(List<string>));
            buildReportCaller.AddArg("aggregateFields", typeof(List<string>));
            buildReportCaller.AddArg("filters", typeof(Dictionary<string, FilterCriteria>));
        }

        /// <summary>
        /// Отчёт OLAP: строки с полями группировки (строк и столбцов) и суммами агрегатов по данным учётного дня date
        /// (null - всех дней), отобранным фильтрами
        /// </summary>
        public IServiceMethodCall<Report> BuildReport(OlapReports reportType, System.DateTime? date, List<string> rowFields, List<string> columnFields,
            List<string> aggregateFields, Dictionary<string, FilterCriteria> filters)
        {
            return buildReportCaller.CreateCall<Report>(reportType, date, rowFields, columnFields, aggregateFields, filters);
        }
    }
}
