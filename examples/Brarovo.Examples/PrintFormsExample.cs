/*
 * Writes Russian print forms into text files and echoes each file to the console. The forms cover
 * one store's journal documents over a date period and one cash session. Arguments are parsed
 * first; then the ru-RU culture and a department provider read from App.config are set, the client
 * connects, and the store is found by its local name. Journal records of the period are kept only
 * if they list that store. For each form, the records are filtered by the form's FilterCriteria
 * into id lists grouped by type (TypeIds) or into document infos (Infos), wrapped in a
 * per-document and a summary sub-report, and handed to a builder; the OP-6 reports use the session
 * id and date instead.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Brarovo.BackApi.Core.Departments;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Data;
using Brarovo.Framework.Rpc;
using Brarovo.UI.PrintTemplates;
using Brarovo.UI.PrintTemplates.Utils;

namespace Brarovo.Examples
{
    /// <summary>
    /// Печатные формы (011), как их печатают журнал документов и экран кассовой смены бэк-офиса:
    /// <c>PrintForms STORE FROM TO SESSION_ID SESSION_DATE FOLDER [--preview]</c> (склад по названию, даты гггг-мм-дд).
    /// Подключает клиента к серверу (стенд-ин BackOfficeServer; режим RMS или сеть - из App.config), берёт из журнала
    /// документы склада за период и печатает в файлы папки FOLDER по каждому документу и сводные за период (-summary):
    /// ОП-12 (op12), ТОРГ-16 (torg16), ОП-21 (op21), отчёт о продажах (sales), ведомость расхода продуктов (expense-list);
    /// ОП-6 кассовой смены по парам складов (op6.txt), по складам (op6-stores.txt), по концепциям (op6-conceptions.txt)
    /// и по часам (op6-hourly.txt).
    /// С --preview показывает ОП-12 по документам в окне просмотра.
    /// </summary>
    public static class PrintFormsExample
    {
        public static int Run(string[] args)
        {
            DateTime from, to, sessionDate;
            Guid sessionId;
            // Dates must match yyyy-MM-dd exactly, so a single-digit month fails; arguments beyond
            // the sixth are not checked.
            if (args.Length < 6 || !TryParseDate(args[1], out from) || !TryParseDate(args[2], out to) || !Guid.TryParse(args[3], out sessionId)
                || !TryParseDate(args[4], out sessionDate))
            {
                Console.Error.WriteLine("usage: PrintForms STORE FROM TO SESSION_ID SESSION_DATE FOLDER [--preview]   (store by name, dates yyyy-MM-dd)");
                return 2;
            }
            // формы российские: даты и суммы - как у пользователя бэк-офиса в России
            Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("ru-RU");
            // Set before connecting; its IsRms and IsChain properties reread App.config on every
            // access.
            MultiDepartmentsProvider.Instance = new ConfiguredDepartments();
            ServerConnection.Connect(new BackOfficeServer.Server());
            // Matches the local name exactly and case-sensitively; if several stores share the
            // name, the first one is used.
            var store = EntityManager.INSTANCE.GetAll<Store>().FirstOrDefault(s => s.NameLocal == args[0]);
            if (store == null)
            {
                Console.Error.WriteLine("unknown store \"{0}\"; stores: {1}", args[0],
                    string.Join(", ", EntityManager.INSTANCE.GetAll<Store>().Select(s => s.NameLocal)));
                return 2;
            }
            var folder = args[5];
            // Creates any missing parent folders and does nothing if the folder already exists.
            Directory.CreateDirectory(folder);

            // документы склада за период из журнала
            var records = ServiceClientFactory.DocumentService.GetDocumentsRecords(from, to).CallSync().Where(r => r.StoresList.Contains(store)).ToList();
            // Prints "нет" when the store has no documents in the period.
            Console.WriteLine("Документы склада {0}, период {1}: {2}", store.NameLocal, Period(from, to),
                records.Count == 0 ? "нет" : string.Join(", ", records.Select(r => r.Type + " " + r.Number)));
            var stores = new List<Store> { store };
            var period = Period(from, to);

            // The same id map feeds the per-document form, the summary form and the optional
            // preview.
            var op12 = TypeIds(records, Op12SubReport.FilterCriteria);
            Print(new DocumentWithCostReportBuilder(new Op12SubReport(op12)), folder, "op12.txt");
            Print(new DocumentWithCostReportBuilder(new Op12SubSummaryReport(op12, stores, period)), folder, "op12-summary.txt");
            var torg16 = TypeIds(records, Torg16SubReport.FilterCriteria);
            Print(new DocumentWithCostReportBuilder(new Torg16SubReport(torg16)), folder, "torg16.txt");
            Print(new DocumentWithCostReportBuilder(new Torg16SubSummaryReport(torg16, stores, period)), folder, "torg16-summary.txt");
            var op21 = TypeIds(records, Op21SubReport.FilterCriteria);
            Print(new DocumentWithCostReportBuilder(new Op21SubReport(op21)), folder, "op21.txt");
            Print(new DocumentWithCostReportBuilder(new Op21SubSummaryReport(op21, stores, period)), folder, "op21-summary.txt");
            var sales = Infos(records, SalesSubReport.FilterCriteria);
            Print(new SalesReportBuilder(new SalesSubReport(sales)), folder, "sales.txt");
            Print(new SalesReportBuilder(new SalesSubSummaryReport(sales, stores, period)), folder, "sales-summary.txt");
            var writeOffs = Infos(records, WriteOffSubReport.FilterCriteria);
            Print(new WriteOffReportBuilder(new WriteOffSubReport(writeOffs)), folder, "expense-list.txt");
            Print(new WriteOffReportBuilder(new WriteOffSubSummaryReport(writeOffs, stores, period)), folder, "expense-list-summary.txt");
            Print(new OlapReportBuilder(new Op6OlapReport(sessionId, sessionDate)), folder, "op6.txt");
            Print(new OlapReportBuilder(new ExtraOp6OlapReport(sessionId, sessionDate)), folder, "op6-stores.txt");
            Print(new OlapReportBuilder(new ConceptionOp6OlapReport(sessionId, sessionDate)), folder, "op6-conceptions.txt");
            Print(new OlapReportBuilder(new HourlyConceptionOp6OlapReport(sessionId, sessionDate)), folder, "op6-hourly.txt");

            // Matches any argument equal to "--preview", wherever it appears.
            if (args.Contains("--preview"))
            {
                PrintTemplateProvider.Instance.ShowReport(new DocumentWithCostReportBuilder(new Op12SubReport(op12)).BuildReport(), true);
            }
            return 0;
        }

        /// <summary>
        /// Id документов по типам, которые берёт форма
        /// </summary>
        private static Dictionary<DocumentType, List<Guid>> TypeIds(IEnumerable<AbstractDocumentListRecord> records, Func<DocumentType, bool> filter)
        {
            // For example, three matching records of two types give two keys; DocumentID.Value
            // throws if a matching record has no id.
            return records.Where(r => filter(r.Type)).GroupBy(r => r.Type).ToDictionary(g => g.Key, g => g.Select(r => r.DocumentID.Value).ToList());
        }

        /// <summary>
        /// Сведения о документах типов, которые берёт форма
        /// </summary>
        private static List<ReportDocumentInfo> Infos(IEnumerable<AbstractDocumentListRecord> records, Func<DocumentType, bool> filter)
        {
            // Date.Value throws for a matching record without a date, just as DocumentID.Value
            // does.
            return records.Where(r => filter(r.Type)).Select(r => new ReportDocumentInfo
            {
                Id = r.DocumentID.Value, Stores = r.StoresList, DocumentDateTime = r.Date.Value, DocumentNumber = r.Number
            }).ToList();
        }

        private static string Period(DateTime from, DateTime to)
        {
            // Wraps the single period in the list form that DatesToStr formats.
            return new List<Pair<DateTime?, DateTime?>> { new Pair<DateTime?, DateTime?>(from, to) }.DatesToStr();
        }

        private static void Print(ReportBuilder builder, string folder, string fileName)
        {
            // Every form is built here, saved to FOLDER/fileName, counted through CreateForms, and
            // echoed by reading the saved file back.
            var report = builder.BuildReport();
            var path = Path.Combine(folder, fileName);
            PrintTemplateProvider.Instance.SaveReport(report, path);
            Console.WriteLine();
            Console.WriteLine("{0}: форм {1}", path, report.CreateForms().Count);
            Console.Write(File.ReadAllText(path));
        }

        private static bool TryParseDate(string text, out DateTime date)
        {
            // Parses with the invariant culture, so the result does not depend on the ru-RU
            // culture set afterwards.
            return DateTime.TryParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
        }

        /// <summary>
        /// Режим бэк-офиса из App.config (IsRms, IsChain); подразделения - торговые предприятия сервера
        /// </summary>
        private sealed class ConfiguredDepartments : IMultiDepartmentsProvider
        {
            public bool IsChain
            {
                // A missing setting means false, while a value that is not a boolean makes
                // bool.Parse throw FormatException.
                get { return bool.Parse(ConfigurationManager.AppSettings["IsChain"] ?? "false"); }
            }

            public bool IsRms
            {
                // A missing setting means true, so RMS mode is the default.
                get { return bool.Parse(ConfigurationManager.AppSettings["IsRms"] ?? "true"); }
            }

            public bool IsChainSingleDepartmentMode
            {
                get { return false; }
            }

            public IEnumerable<DepartmentEntityInfo> GetChainOrRmsDepartments()
            {
                // Includes deleted departments, unlike GetNotDeletedDepartments.
                return EntityManager.INSTANCE.GetAll<Department>().Select(d => new DepartmentEntityInfo(d.Id, d.NameLocal));
            }

            public IEnumerable<DepartmentEntityInfo> GetNotDeletedDepartments()
            {
                return EntityManager.INSTANCE.GetAllNotDeleted<Department>().Select(d => new DepartmentEntityInfo(d.Id, d.NameLocal));
            }

            public IEnumerable<DepartmentEntityInfo> GetWorkingDepartments()
            {
                // Working departments are the same as the departments that are not deleted.
                return GetNotDeletedDepartments();
            }
        }
    }
}
