/*
 * Holds one printable form: code, title, organization header, caption/value fields, a table of
 * columns, rows and totals, and notes. The Add methods each append to a list and return the same
 * instance for chaining. ToText then renders everything as plain text, with column widths derived
 * from the content. The static ToText renders several forms and joins them with a separator line.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Brarovo.UI.PrintTemplates
{
    /// <summary>
    /// Печатная форма, готовая к выводу: шифр и название, шапка организации, реквизиты, таблица строк с итогами
    /// и примечания под таблицей. Выводится простым текстом (<see cref="ToText()"/>).
    /// </summary>
    public class PrintForm
    {
        /// <summary>
        /// Placed only between forms in the static ToText, never before the first or after the
        /// last.
        /// </summary>
        private const string FormSeparator = "================================================================================";

        private readonly string code;

        private readonly string title;

        private readonly PrintTemplateHeaderSettings header;

        private readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        private readonly List<PrintFormColumn> columns = new List<PrintFormColumn>();

        /// <summary>
        /// Each array holds cells by column index. Missing or null cells print as empty. Cells
        /// beyond the column count are never printed, because rendering stops at Columns.Count.
        /// </summary>
        private readonly List<string[]> rows = new List<string[]>();

        private readonly List<string[]> totals = new List<string[]>();

        private readonly List<string> notes = new List<string>();

        /// <param name="code">шифр формы (например, "ОП-12"; пусто - нет)</param>
        /// <param name="title">название формы</param>
        /// <param name="header">шапка организации (null - нет)</param>
        public PrintForm(string code, string title, PrintTemplateHeaderSettings header)
        {
            this.code = code;
            this.title = title;
            this.header = header;
        }

        public string Code
        {
            get { return code; }
        }

        public string Title
        {
            get { return title; }
        }

        public PrintTemplateHeaderSettings Header
        {
            get { return header; }
        }

        /// <summary>Реквизиты формы: подпись и значение (пустое значение выводится прочерком)</summary>
        public IList<KeyValuePair<string, string>> Fields
        {
            get { return fields; }
        }

        public IList<PrintFormColumn> Columns
        {
            get { return columns; }
        }

        /// <summary>Строки таблицы: значения граф</summary>
        public IList<string[]> Rows
        {
            get { return rows; }
        }

        /// <summary>Итоговые строки таблицы</summary>
        public IList<string[]> Totals
        {
            get { return totals; }
        }

        /// <summary>Текст под таблицей</summary>
        public IList<string> Notes
        {
            get { return notes; }
        }

        /// <summary>
        /// Values are stored as given, with no validation. The form's own list is exposed through
        /// the IList properties, so callers can also change it directly.
        /// </summary>
        public PrintForm AddField(string caption, string value)
        {
            fields.Add(new KeyValuePair<string, string>(caption, value));
            return this;
        }

        public PrintForm AddColumn(string caption, bool isNumber)
        {
            columns.Add(new PrintFormColumn(caption, isNumber));
            return this;
        }

        public PrintForm AddRow(params string[] cells)
        {
            rows.Add(cells);
            return this;
        }

        public PrintForm AddTotal(params string[] cells)
        {
            totals.Add(cells);
            return this;
        }

        public PrintForm AddNote(string text)
        {
            notes.Add(text);
            return this;
        }

        /// <summary>Денежная сумма: два знака после точки</summary>
        public static string Money(decimal value)
        {
            // Invariant culture keeps a point as the decimal separator on any machine. For
            // example, 12.5 gives "12.50" and -3 gives "-3.00".
            return value.ToString("0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>Количество: до трёх знаков после точки</summary>
        public static string Amount(decimal value)
        {
            // "0.###" keeps at most three decimals and drops trailing zeros. For example, 2.500
            // gives "2.5", 1.2346 gives "1.235" and 0 gives "0".
            return value.ToString("0.###", CultureInfo.InvariantCulture);
        }

        public static string Date(DateTime value)
        {
            // Day and month always have two digits, separated by points.
            return value.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Текст нескольких форм подряд, через разделитель; без форм - сообщение, что данных нет
        /// </summary>
        public static string ToText(IEnumerable<PrintForm> forms)
        {
            // Each form is rendered once. Because every form's text ends with a line break, the
            // join leaves an empty line before and after the separator.
            var texts = forms.Select(form => form.ToText()).ToList();
            return texts.Count == 0
                ? "Данные отчёта отсутствуют" + Environment.NewLine
                : string.Join(Environment.NewLine + FormSeparator + Environment.NewLine + Environment.NewLine, texts);
        }

        public string ToText()
        {
            var text = new StringBuilder();
            // With an empty code, as in the sales report, no "Форма" line is written.
            if (!string.IsNullOrEmpty(code))
            {
                text.AppendLine("Форма " + code);
            }
            // A null header skips the organization block completely, with no placeholder lines.
            if (header != null)
            {
                AppendHeader(text);
            }
            text.AppendLine();
            // Upper-casing uses Russian culture so that the Cyrillic title is cased the same way
            // whatever the current culture is.
            text.AppendLine(title.ToUpper(CultureInfo.GetCultureInfo("ru-RU")));
            foreach (var field in fields)
            {
                // A null or empty value is printed as an em dash, so the caption never trails off
                // with nothing after it.
                text.AppendLine(field.Key + ": " + (string.IsNullOrEmpty(field.Value) ? "—" : field.Value));
            }
            // With no columns, the table is skipped entirely, including any rows and totals that
            // were added.
            if (columns.Count > 0)
            {
                text.AppendLine();
                AppendTable(text);
            }
            foreach (var note in notes)
            {
                text.AppendLine(note);
            }
            return text.ToString();
        }

        private void AppendHeader(StringBuilder text)
        {
            text.AppendLine("Организация: " + header.Name);
            // AppendHeader requires a non-null JurPersonSettings. The shown constructors of the
            // settings class replace null strings with empty ones, so each IsNullOrEmpty check
            // below only needs to test for emptiness.
            var jurPerson = header.JurPersonSettings;
            var details = new List<string>();
            if (!string.IsNullOrEmpty(jurPerson.Inn))
            {
                details.Add("ИНН " + jurPerson.Inn);
            }
            if (!string.IsNullOrEmpty(jurPerson.Kpp))
            {
                details.Add("КПП " + jurPerson.Kpp);
            }
            if (!string.IsNullOrEmpty(jurPerson.Address))
            {
                details.Add("адрес: " + jurPerson.Address);
            }
            // When INN, KPP and address are all empty, the whole detail line is omitted.
            if (details.Count > 0)
            {
                text.AppendLine(string.Join(", ", details));
            }
            // Unlike the details, these two lines are always written, even with empty values. A
            // header built from a company only prints both captions with nothing after them.
            text.AppendLine("Структурное подразделение: " + header.OrgDepartment);
            text.AppendLine("Подразделение (склады): " + header.Department);
        }

        private void AppendTable(StringBuilder text)
        {
            // Each column's width is the longest of its caption and its cells across both rows and
            // totals. For example, the caption "Код" (3) with a cell "12345" (5) gives a width of
            // 5.
            var widths = columns.Select((column, i) => rows.Concat(totals).Select(row => Cell(row, i).Length).Concat(new[] { column.Caption.Length }).Max())
                .ToList();
            // Each segment is width + 2 dashes to cover the single space AppendRow writes on both
            // sides of a cell. For example, widths 3 and 5 give "+-----+-------+".
            var line = "+" + string.Join("+", widths.Select(width => new string('-', width + 2))) + "+";
            text.AppendLine(line);
            // Captions are passed with align false, so they stay left-aligned even above numeric
            // columns.
            AppendRow(text, columns.Select(column => column.Caption).ToArray(), widths, false);
            text.AppendLine(line);
            foreach (var row in rows)
            {
                AppendRow(text, row, widths, true);
            }
            // The line closing the data rows is written even when there are no rows. The totals
            // block and its own closing line appear only when there are totals.
            text.AppendLine(line);
            if (totals.Count > 0)
            {
                foreach (var row in totals)
                {
                    AppendRow(text, row, widths, true);
                }
                text.AppendLine(line);
            }
        }

        private void AppendRow(StringBuilder text, string[] row, IList<int> widths, bool align)
        {
            text.Append('|');
            for (var i = 0; i < widths.Count; i++)
            {
                var cell = Cell(row, i);
                // No cell is ever longer than its width, since the widths come from the same
                // cells. Padding therefore always lines up, with numeric columns padded on the
                // left and text columns on the right.
                text.Append(' ').Append(align && columns[i].IsNumber ? cell.PadLeft(widths[i]) : cell.PadRight(widths[i])).Append(" |");
            }
            text.AppendLine();
        }

        private static string Cell(string[] row, int index)
        {
            // An index past the end of the row and a null cell both give an empty string, so short
            // rows still render at full width.
            return index < row.Length ? row[index] ?? string.Empty : string.Empty;
        }
    }
}
