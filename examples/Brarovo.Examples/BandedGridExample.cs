using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brarovo.Windows.Forms.Controls.BrarovoGrid;
using Brarovo.Windows.Forms.Helper;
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
    /// Включает то, что грид даёт экранам: своё контекстное меню (копировать, вырезать, вставить строки через буфер
    /// обмена; добавить, изменить, удалить строку), выбор полей по правой кнопке на заголовках колонок, сортировку
    /// по нескольким колонкам щелчками по заголовкам и раскладку под именем ROWS_FILE (без расширения) в
    /// Layouts/&lt;пользователь&gt;/ рядом с программой: она восстанавливается при запуске, сохраняется выбором полей
    /// при каждой смене и при закрытии окна.
    /// ROWS_FILE - текст UTF-8 через табуляцию: первая строка - заголовки "Полоса/Колонка" (не больше 10 колонок),
    /// дальше строки значений; колонка, все значения которой числа (с точкой), - числовая, с форматом n2 и суммой
    /// в подвале; колонка из true/false - флажок.
    /// </summary>
    public static class BandedGridExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 2 || args.Length > 3 || (args.Length == 3 && args[2] != "--close"))
            {
                Console.Error.WriteLine("usage: BandedGrid ROWS_FILE PRINT_FILE [--close]");
                return 2;
            }
            var lines = File.ReadAllLines(args[0]).Where(l => l.Trim().Length > 0).Select(l => l.Split('\t')).ToList();
            if (lines[0].Length > 10)
            {
                Console.Error.WriteLine("{0}: {1} columns, at most 10", args[0], lines[0].Length);
                return 2;
            }
            var types = ColumnTypes(lines);
            // Запись строки - Row с типами колонок (лишние поля - object), источник грида - List<Row<...>>
            var rowType = typeof(Row<,,,,,,,,,>).MakeGenericType(types.Concat(Enumerable.Repeat(typeof(object), 10 - types.Length)).ToArray());
            var rows = ReadRows(lines, types, rowType);

            // Раскладки гридов - у каждого пользователя свои, рядом с программой (как в бэк-офисе)
            LayoutSaveHelperBuilder.Factory = new RMSLayoutSaveHelperFactory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Layouts", Environment.UserName));

            var form = new Form { Text = Path.GetFileName(args[0]), Width = 800, Height = 400 };
            var grid = new BrarovoGrid
            {
                Dock = DockStyle.Fill, Name = "grid", ShowContextMenu = true, ShowClipboardMenu = true, ShowAddMenuItem = true,
                ShowEditMenuItem = true, ShowDeleteMenuItem = true, UseMultyColumnSortHelper = true
            };
            var view = new BrarovoBandedGridView { Name = "bandedView", SupportSorting = true, AllowCopy = true, AllowCut = true, AllowPaste = true };
            ((ISupportInitialize)grid).BeginInit();
            ((ISupportInitialize)view).BeginInit();
            grid.MainView = view;
            grid.ViewCollection.AddRange(new BaseView[] { view });
            view.OptionsPrint.PrintFooter = true;
            view.OptionsSelection.MultiSelect = true;
            foreach (var header in lines[0].Select((text, index) => new { Parts = text.Split('/'), Index = index }))
            {
                var bandCaption = header.Parts.Length > 1 ? header.Parts[0] : string.Empty;
                var band = view.Bands.Cast<GridBand>().FirstOrDefault(b => b.Caption == bandCaption);
                if (band == null)
                {
                    band = new GridBand { Caption = bandCaption };
                    view.Bands.AddRange(new[] { band });
                }
                var field = "F" + header.Index;
                var column = new BrarovoBandedGridColumn { FieldName = field, BoundedDataId = field, Caption = header.Parts.Last(), Name = "col" + field, Visible = true };
                if (types[header.Index] == typeof(decimal))
                {
                    column.DisplayFormat.FormatType = FormatType.Numeric;
                    column.DisplayFormat.FormatString = "n2";
                    column.SummaryItem.SummaryType = SummaryItemType.Sum;
                    column.SummaryItem.DisplayFormat = "{0:n2}";
                }
                else if (types[header.Index] == typeof(bool))
                {
                    column.ColumnEdit = new RepositoryItemCheckEdit();
                }
                view.Columns.Add(column);
                column.OwnerBand = band;
            }
            form.Controls.Add(grid);
            ((ISupportInitialize)view).EndInit();
            ((ISupportInitialize)grid).EndInit();
            // Выбор полей, сохраняющий раскладку при каждой смене, создаёт UpdateSettings
            grid.UseFieldChooser = true;
            grid.UpdateSettings(Path.GetFileNameWithoutExtension(args[0]));
            grid.DataSource = rows;

            // Пункты "Добавить" (пустая строка после строки под мышью), "Изменить" (редактор ячейки), "Удалить" меню грида
            grid.ContextAction += (sender, e) =>
            {
                switch (e.Action)
                {
                    case ActionType.ADD:
                        var row = Activator.CreateInstance(rowType);
                        rows.Insert(view.IsDataRow(e.RowHandle) ? view.GetDataSourceRowIndex(e.RowHandle) + 1 : rows.Count, row);
                        grid.RefreshDataSource();
                        view.FocusedRowHandle = view.GetRowHandle(rows.IndexOf(row));
                        view.ShowEditor();
                        break;
                    case ActionType.EDIT:
                        view.FocusedRowHandle = e.RowHandle;
                        view.ShowEditor();
                        break;
                    case ActionType.REMOVE:
                        rows.Remove(view.GetRow(e.RowHandle));
                        grid.RefreshDataSource();
                        break;
                }
            };
            form.FormClosing += (sender, e) => grid.SaveLayoutToFile();

            // Форматы XLSX при экспорте - в инвариантной культуре
            BrarovoGridExportFormatter.XlsFormattingCulture = CultureInfo.InvariantCulture;
            form.Shown += (sender, e) =>
            {
                view.ExportToText(args[1]);
                Console.WriteLine("rows: {0}, printed to {1}", view.RowCount, args[1]);
                if (args.Length == 3)
                    form.Close();
            };
            Application.Run(form);
            return 0;
        }

        /// <summary>
        /// Строка файла: значения колонок по порядку в F0, F1, ... (буфер обмена грида читает и пишет записи по свойствам)
        /// </summary>
        public class Row<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9>
        {
            public T0 F0 { get; set; }
            public T1 F1 { get; set; }
            public T2 F2 { get; set; }
            public T3 F3 { get; set; }
            public T4 F4 { get; set; }
            public T5 F5 { get; set; }
            public T6 F6 { get; set; }
            public T7 F7 { get; set; }
            public T8 F8 { get; set; }
            public T9 F9 { get; set; }
        }

        /// <summary>
        /// Тип каждой колонки по её значениям: число, флажок или текст
        /// </summary>
        private static Type[] ColumnTypes(List<string[]> lines)
        {
            var rows = lines.Skip(1).ToList();
            return lines[0].Select((header, i) =>
            {
                var values = rows.Select(r => i < r.Length ? r[i] : string.Empty).ToList();
                decimal number;
                bool flag;
                return values.All(v => decimal.TryParse(v, NumberStyles.Number, CultureInfo.InvariantCulture, out number)) ? typeof(decimal)
                    : values.All(v => bool.TryParse(v, out flag)) ? typeof(bool) : typeof(string);
            }).ToArray();
        }

        /// <summary>
        /// Записи строк файла
        /// </summary>
        private static IList ReadRows(List<string[]> lines, Type[] types, Type rowType)
        {
            var rows = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(rowType));
            foreach (var line in lines.Skip(1))
            {
                var row = Activator.CreateInstance(rowType);
                for (var i = 0; i < types.Length; i++)
                {
                    var text = i < line.Length ? line[i] : string.Empty;
                    rowType.GetProperty("F" + i).SetValue(row, types[i] == typeof(decimal) ? decimal.Parse(text, CultureInfo.InvariantCulture)
                        : types[i] == typeof(bool) ? (object)bool.Parse(text) : text);
                }
                rows.Add(row);
            }
            return rows;
        }
    }
}
