// Stand-in for Stimulsoft.Report.StiReport (Stimulsoft Reports.Net, not served): a report template (pages and data
// dictionary) with the business objects registered for one printing. It packs to and loads from a string (XML, gzip,
// base64), "compiles" by checking what the generated report code would need, lays the registered data out as plain
// text pages (Render) and shows them in a plain window (Show).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Linq;
using Stimulsoft.Report.Check;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Engine;
using Stimulsoft.Report.Viewer;

namespace Stimulsoft.Report
{
    /// <summary>
    /// Отчёт: шаблон (страницы, словарь данных) и зарегистрированные для печати бизнес-объекты.
    /// </summary>
    public class StiReport : Component
    {
        private StiDictionary dictionary;

        public StiReport()
        {
            Pages = new StiPagesCollection();
            Pages.Add(new StiPage { Name = "Page1", PaperSize = PaperKind.A4 });
            Dictionary = new StiDictionary();
            SubReports = new StiReportsCollection();
            BusinessObjectsData = new List<KeyValuePair<string, object>>();
            ReportName = "Report";
            ReportAlias = "Report";
        }

        /// <summary>Словарь данных: описания бизнес-объектов.</summary>
        public StiDictionary Dictionary
        {
            get { return dictionary; }
            set
            {
                dictionary = value;
                dictionary.Report = this;
            }
        }

        /// <summary>Страницы шаблона.</summary>
        public StiPagesCollection Pages { get; private set; }

        /// <summary>Отчёты, чьи построенные страницы идут за страницами этого отчёта.</summary>
        public StiReportsCollection SubReports { get; private set; }

        public StiEngineVersion EngineVersion { get; set; }

        public StiReportUnitType ReportUnit { get; set; }

        public StiReportLanguageType ScriptLanguage { get; set; }

        public string ReportName { get; set; }

        /// <summary>Имя отчёта для пользователя (в окне просмотра и в заголовках страниц).</summary>
        public string ReportAlias { get; set; }

        /// <summary>Шаблон изменён в дизайнере и не сохранён.</summary>
        public bool IsModified { get; set; }

        /// <summary>Зарегистрированные данные в порядке регистрации.</summary>
        internal List<KeyValuePair<string, object>> BusinessObjectsData { get; private set; }

        /// <summary>Построенные страницы (текст); null, пока отчёт не построен.</summary>
        internal List<string> RenderedPages { get; private set; }

        /// <summary>Регистрирует данные бизнес-объекта; прежние данные с тем же именем заменяются.</summary>
        public void RegBusinessObject(string name, object value)
        {
            BusinessObjectsData.RemoveAll(data => data.Key == name);
            BusinessObjectsData.Add(new KeyValuePair<string, object>(name, value));
            RenderedPages = null;
        }

        public string SavePackedReportToString()
        {
            return StiReportPacker.Pack(this);
        }

        public void LoadPackedReportFromString(string reportStr)
        {
            StiReportPacker.Unpack(this, reportStr);
            RenderedPages = null;
            IsModified = false;
        }

        /// <summary>
        /// Вместо компиляции кода отчёта проверяет то, без чего код не собрался бы (имена, типы колонок);
        /// при ошибках бросает исключение с их перечнем.
        /// </summary>
        public void Compile()
        {
            var errors = new StiCheckEngine().CheckReport(this).Where(check => check.Status == StiCheckStatus.Error).ToList();
            if (errors.Any())
            {
                throw new InvalidOperationException("The report does not compile:" + Environment.NewLine
                    + string.Join(Environment.NewLine, errors.Select(error => error.Message)));
            }
        }

        /// <summary>Строит страницы из зарегистрированных данных и страниц подотчётов. Окна хода построения нет.</summary>
        public void Render(bool showProgress)
        {
            RenderedPages = StiTextRenderer.Render(this);
        }

        /// <summary>Показывает построенные страницы (строит отчёт, если он ещё не построен).</summary>
        public void Show(bool dialogWindow)
        {
            if (RenderedPages == null)
            {
                Render(false);
            }

            StiOptions.Engine.GlobalEvents.InvokeShowingReport(this);
            var form = new StiPreviewForm(this);
            if (dialogWindow)
            {
                using (form)
                {
                    form.ShowDialog();
                }
            }
            else
            {
                form.Show();
            }
        }

        /// <summary>Записывает построенные страницы в текстовый файл (страницы разделены переводом страницы).</summary>
        public void SaveRenderedPages(string fileName)
        {
            if (RenderedPages == null)
            {
                Render(false);
            }

            System.IO.File.WriteAllText(fileName, string.Join(Environment.NewLine + "\f", RenderedPages) + Environment.NewLine, System.Text.Encoding.UTF8);
        }
    }

    /// <summary>Подотчёты.</summary>
    public class StiReportsCollection : CollectionBase
    {
        public void Add(StiReport report)
        {
            List.Add(report);
        }

        internal IEnumerable<StiReport> Reports
        {
            get { return InnerList.Cast<StiReport>(); }
        }
    }

    public enum StiReportUnitType
    {
        Centimeters,
        Millimeters
    }

    public enum StiReportLanguageType
    {
        CSharp,
        VB
    }
}
