/*
 * Builds a banded grid window from a tab-separated file, then writes the view's text export to a
 * second file once the window is shown. Run checks the arguments, reads the non-blank lines and
 * has ReadTable turn them into a DataTable whose column types come from the values. Run then
 * creates one band per distinct header prefix and one column per table column. Numeric columns get
 * n2 formatting and a footer sum, and boolean columns get a check editor. The export runs in the
 * Shown handler, so it happens only after Application.Run has displayed the form; with --close the
 * form then closes and Run returns 0.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brarovo.Windows.Forms.Controls.BrarovoGrid;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace Brarovo.Examples
{
    /// <summary>
    /// Полосный грид (016), как его собирает экран в дизайнере: <c>BandedGrid ROWS_FILE PRINT_FILE [--close]</c>.
    /// Показывает окно с гридом Ресто (BrarovoGrid) и полосным представлением (BrarovoBandedGridView) над строками
    /// из ROWS_FILE и печатает представление в PRINT_FILE (печать через BrarovoBandedGridViewPrintInfo: чекбоксы -
    /// Да/Нет, итоги колонок в подвале); с --close закрывает окно после печати.
    /// ROWS_FILE - текст UTF-8 через табуляцию: первая строка - заголовки "Полоса/Колонка", дальше строки значений;
    /// колонка, все значения которой числа (с точкой), - числовая, с форматом n2 и суммой в подвале;
    /// колонка из true/false - флажок.
    /// </summary>
    public static class BandedGridExample
    {
        public static int Run(string[] args)
        {
            // Only two or three arguments are accepted, and a third one must be exactly --close;
            // anything else prints the usage line and exits with 2.
            if (args.Length < 2 || args.Length > 3 || (args.Length == 3 && args[2] != "--close"))
            {
                Console.Error.WriteLine("usage: BandedGrid ROWS_FILE PRINT_FILE [--close]");
                return 2;
            }
            // Blank and whitespace-only lines are dropped before the split on tabs, so lines[0] is
            // always the header row and every later entry is a data row.
            var lines = File.ReadAllLines(args[0]).Where(l => l.Trim().Length > 0).Select(l => l.Split('\t')).ToList();
            var table = ReadTable(lines);

            var form = new Form { Text = Path.GetFileName(args[0]), Width = 800, Height = 400 };
            var grid = new BrarovoGrid { Dock = DockStyle.Fill, Name = "grid", ShowContextMenu = false };
            var view = new BrarovoBandedGridView { Name = "bandedView", SupportSorting = true };
            ((ISupportInitialize)grid).BeginInit();
            ((ISupportInitialize)view).BeginInit();
            grid.MainView = view;
            grid.ViewCollection.AddRange(new BaseView[] { view });
            view.OptionsPrint.PrintFooter = true;
            // Header "Sales/Total" gives band "Sales" and caption "Total". A header with no slash
            // goes to a band with an empty caption. With "A/B/C" the band is "A" and the caption
            // is "C", and the middle part is ignored.
            foreach (var header in lines[0].Select((text, index) => new { Parts = text.Split('/'), Index = index }))
            {
                var bandCaption = header.Parts.Length > 1 ? header.Parts[0] : string.Empty;
                // Bands are matched by caption, so all columns whose headers share a prefix go
                // into one band, even when their headers are not next to each other.
                var band = view.Bands.Cast<GridBand>().FirstOrDefault(b => b.Caption == bandCaption);
                if (band == null)
                {
                    band = new GridBand { Caption = bandCaption };
                    view.Bands.AddRange(new[] { band });
                }
                var dataColumn = table.Columns[header.Index];
                var column = new BrarovoBandedGridColumn { FieldName = dataColumn.ColumnName, Caption = header.Parts.Last(), Name = "col" + dataColumn.ColumnName, Visible = true };
                // The type was chosen in ReadTable; the footer sum shows up in the export because
                // PrintFooter was switched on above.
                if (dataColumn.DataType == typeof(decimal))
                {
                    column.DisplayFormat.FormatType = FormatType.Numeric;
                    column.DisplayFormat.FormatString = "n2";
                    column.SummaryItem.SummaryType = SummaryItemType.Sum;
                    column.SummaryItem.DisplayFormat = "{0:n2}";
                }
                else if (dataColumn.DataType == typeof(bool))
                {
                    column.ColumnEdit = new RepositoryItemCheckEdit();
                }
                view.Columns.Add(column);
                // The band is assigned after the column has been added to the view's Columns.
                column.OwnerBand = band;
            }
            form.Controls.Add(grid);
            ((ISupportInitialize)view).EndInit();
            ((ISupportInitialize)grid).EndInit();
            // Rows are bound only after EndInit on both view and grid, so the bands and columns
            // are complete when the data arrives.
            grid.DataSource = table;

            // Форматы XLSX при экспорте - в инвариантной культуре
            BrarovoGridExportFormatter.XlsFormattingCulture = CultureInfo.InvariantCulture;
            form.Shown += (sender, e) =>
            {
                // Runs on the UI thread after the form is first displayed; RowCount counts the
                // rows of the bound table at that moment.
                view.ExportToText(args[1]);
                Console.WriteLine("rows: {0}, printed to {1}", view.RowCount, args[1]);
                if (args.Length == 3)
                    form.Close();
            };
            Application.Run(form);
            return 0;
        }

        /// <summary>
        /// Таблица строк файла: колонки F0, F1, ... с типом по значениям
        /// </summary>
        private static DataTable ReadTable(System.Collections.Generic.List<string[]> lines)
        {
            var table = new DataTable("rows");
            var rows = lines.Skip(1).ToList();
            for (var i = 0; i < lines[0].Length; i++)
            {
                // Gives the cell for column i, or empty text when the row is shorter than the
                // header. Empty text fails both decimal and bool parsing, so a single short row
                // makes the whole column a string column.
                var values = rows.Select(r => i < r.Length ? r[i] : string.Empty).ToList();
                decimal number;
                bool flag;
                // Decimal is tried before bool. Values "12.5" and "1,000" make a decimal column
                // (invariant culture, thousands separators allowed), "true" and "False" make a
                // bool column, and any other mix makes a string column. With no data rows, All is
                // true for every column, so every column becomes decimal.
                var type = values.All(v => decimal.TryParse(v, NumberStyles.Number, CultureInfo.InvariantCulture, out number)) ? typeof(decimal)
                    : values.All(v => bool.TryParse(v, out flag)) ? typeof(bool) : typeof(string);
                table.Columns.Add("F" + i, type);
            }
            foreach (var row in rows)
            {
                // Each row is converted with the same parsers that chose the column type, so Parse
                // sees only text that already passed TryParse. Cells beyond the header width are
                // dropped.
                table.Rows.Add(table.Columns.Cast<DataColumn>().Select(c =>
                {
                    var text = c.Ordinal < row.Length ? row[c.Ordinal] : string.Empty;
                    return c.DataType == typeof(decimal) ? decimal.Parse(text, CultureInfo.InvariantCulture)
                        : c.DataType == typeof(bool) ? (object)bool.Parse(text) : text;
                }).ToArray());
            }
            return table;
        }
    }
}
