// Stand-in for the rendering engine of Stimulsoft Reports.Net (not served): lays the data registered in a report
// out as plain text pages, described by the report's dictionary (captions = aliases): an object as "caption: value"
// lines with its child objects indented below, a list as a table with one row per item (a child object of the rows by
// its Name column). The built pages of the
// sub-reports follow the report's own pages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Dictionary;

namespace Stimulsoft.Report
{
    internal static class StiTextRenderer
    {
        private const int MaxLevel = 7;
        private const int MaxCellWidth = 24;
        private const string NameColumn = "Name";

        /// <summary>
        /// Unlike Stimulsoft, which fills the bands and components placed on every template page,
        /// this stub ignores what the pages contain: it writes each registered non-null value
        /// itself, and only the first template page supplies the header name and the lines per
        /// page.
        /// </summary>
        public static List<string> Render(StiReport report)
        {
            var lines = new List<string>();
            foreach (var data in report.BusinessObjectsData.Where(data => data.Value != null))
            {
                // A name the dictionary does not describe is still printed here, described from
                // the value's runtime type up to MaxLevel levels deep, whereas Stimulsoft prints
                // only data that the template's components bind to.
                var businessObject = report.Dictionary.BusinessObjects.Find(data.Key)
                    ?? StiBusinessObject.FromType(data.Key, StiBusinessObject.ItemType(data.Value.GetType()), MaxLevel);
                WriteObject(lines, businessObject, data.Value, 0);
                lines.Add(string.Empty);
            }

            var pages = new List<string>();
            var subReports = report.SubReports.Reports.ToList();
            if (lines.Any() || !subReports.Any())
            {
                var page = report.Pages.Pages.FirstOrDefault() ?? new StiPage { Name = "Page1" };
                var perPage = page.LinesPerPage;
                var count = Math.Max(1, (lines.Count + perPage - 1) / perPage);
                for (var i = 0; i < count; i++)
                {
                    var header = string.Format("{0} — {1} — {2}/{3}", report.ReportAlias, page.Name, i + 1, count);
                    pages.Add(header + Environment.NewLine + new string('=', header.Length) + Environment.NewLine
                        + string.Join(Environment.NewLine, lines.Skip(i * perPage).Take(perPage)));
                }
            }

            foreach (var subReport in subReports)
            {
                if (subReport.RenderedPages == null)
                {
                    subReport.Render(false);
                }

                pages.AddRange(subReport.RenderedPages);
            }

            return pages;
        }

        private static void WriteObject(List<string> lines, StiBusinessObject businessObject, object value, int indent)
        {
            var pad = new string(' ', indent * 4);
            lines.Add(pad + businessObject.Caption);

            var items = value as IEnumerable;
            if (items != null && !(value is string))
            {
                WriteTable(lines, businessObject, items.Cast<object>().ToList(), pad + "    ");
                return;
            }

            foreach (var column in businessObject.Columns.Items)
            {
                lines.Add(pad + "    " + column.Caption + ": " + Format(StiBusinessObject.ValueOf(value, column.NameInSource)));
            }

            foreach (var child in businessObject.BusinessObjects.Items)
            {
                var childValue = StiBusinessObject.ValueOf(value, child.Name);
                if (childValue != null)
                {
                    WriteObject(lines, child, childValue, indent + 1);
                }
            }
        }

        private static void WriteTable(List<string> lines, StiBusinessObject businessObject, List<object> items, string pad)
        {
            var columns = businessObject.Columns.Items.ToList();
            // Вложенный объект строки (продукт, склад) выводится в таблице своим названием - колонкой Name, если она у него есть
            var named = businessObject.BusinessObjects.Items.Where(child => child.Columns.Items.Any(column => column.Name == NameColumn)).ToList();
            var rows = new List<string[]> { named.Select(child => child.Caption).Concat(columns.Select(column => column.Caption)).ToArray() };
            rows.AddRange(items.Where(item => item != null)
                .Select(item => named.Select(child => Format(NameOf(StiBusinessObject.ValueOf(item, child.Name))))
                    .Concat(columns.Select(column => Format(StiBusinessObject.ValueOf(item, column.NameInSource)))).ToArray()));

            var widths = rows[0].Select((caption, i) => Math.Min(MaxCellWidth, rows.Max(row => row[i].Length))).ToArray();
            foreach (var row in rows)
            {
                lines.Add(pad + string.Join(" | ", row.Select((cell, i) => Fit(cell, widths[i]))).TrimEnd());
                if (row == rows[0])
                {
                    lines.Add(pad + string.Join("-+-", widths.Select(width => new string('-', width))));
                }
            }
        }

        private static object NameOf(object value)
        {
            return value == null ? null : StiBusinessObject.ValueOf(value, NameColumn);
        }

        private static string Fit(string text, int width)
        {
            return text.Length > width ? text.Substring(0, width - 1) + "…" : text.PadRight(width);
        }

        private static string Format(object value)
        {
            var formattable = value as IFormattable;
            var text = formattable != null ? formattable.ToString(null, CultureInfo.CurrentCulture) : Convert.ToString(value);
            return text.Replace("\r", " ").Replace("\n", " ");
        }
    }
}
