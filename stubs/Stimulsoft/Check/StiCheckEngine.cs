// Stand-in for Stimulsoft.Report.Check (Stimulsoft Reports.Net, not served): checks a report for what would stop its
// generated C# code from compiling (names that are no identifiers or clash, column types not found) and for what
// looks wrong (no pages, empty business objects, data registered without a description).
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using Stimulsoft.Report.Dictionary;

namespace Stimulsoft.Report.Check
{
    /// <summary>
    /// Only Error and Warning exist in this stub; the real enum also has Information and
    /// ReportRenderingMessage.
    /// </summary>
    public enum StiCheckStatus
    {
        Error,
        Warning
    }

    /// <summary>Результат одной проверки.</summary>
    public class StiCheck
    {
        internal StiCheck(StiCheckStatus status, string message)
        {
            Status = status;
            Message = message;
        }

        public StiCheckStatus Status { get; private set; }

        internal string Message { get; private set; }

        public override string ToString()
        {
            return Status + ": " + Message;
        }
    }

    /// <summary>Проверка отчёта.</summary>
    public class StiCheckEngine
    {
        /// <summary>
        /// Checks only for missing pages, business object and column names, unresolved column
        /// types, and registered data missing from the dictionary; the real engine also checks
        /// components, data sources and expressions.
        /// </summary>
        public List<StiCheck> CheckReport(StiReport report)
        {
            var checks = new List<StiCheck>();
            if (report.Pages.Count == 0)
            {
                checks.Add(new StiCheck(StiCheckStatus.Error, "The report has no pages."));
            }

            CheckBusinessObjects(report.Dictionary.BusinessObjects.Items, string.Empty, new HashSet<string>(), checks);

            foreach (var data in report.BusinessObjectsData.Where(data => report.Dictionary.BusinessObjects.Find(data.Key) == null))
            {
                checks.Add(new StiCheck(StiCheckStatus.Warning, $"Business object '{data.Key}' is registered but not in the dictionary."));
            }

            return checks;
        }

        /// <summary>Проверяет бизнес-объекты одного уровня; <paramref name="names"/> — уже занятые на этом уровне имена.</summary>
        private static void CheckBusinessObjects(IEnumerable<StiBusinessObject> businessObjects, string path, HashSet<string> names, List<StiCheck> checks)
        {
            foreach (var businessObject in businessObjects)
            {
                var fullName = path + businessObject.Name;
                CheckName(businessObject.Name, "Business object '" + fullName + "'", names, checks);

                var memberNames = new HashSet<string>();
                foreach (var column in businessObject.Columns.Items)
                {
                    var columnName = "Column '" + fullName + "." + column.Name + "'";
                    CheckName(column.Name, columnName, memberNames, checks);
                    if (column.Type == null)
                    {
                        checks.Add(new StiCheck(StiCheckStatus.Error, $"{columnName}: type '{column.TypeName}' is not found."));
                    }
                }

                if (businessObject.Columns.Count == 0 && businessObject.BusinessObjects.Count == 0)
                {
                    checks.Add(new StiCheck(StiCheckStatus.Warning, $"Business object '{fullName}' has no columns."));
                }

                CheckBusinessObjects(businessObject.BusinessObjects.Items, fullName + ".", memberNames, checks);
            }
        }

        private static void CheckName(string name, string what, HashSet<string> names, List<StiCheck> checks)
        {
            if (string.IsNullOrEmpty(name) || !CodeGenerator.IsValidLanguageIndependentIdentifier(name))
            {
                checks.Add(new StiCheck(StiCheckStatus.Error, $"{what}: the name is not a valid identifier."));
            }
            else if (!names.Add(name))
            {
                checks.Add(new StiCheck(StiCheckStatus.Error, $"{what} is defined twice."));
            }
        }
    }
}
