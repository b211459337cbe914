/*
 * Extends DevExpress grid columns with clipboard flags and a data id, and makes the column
 * collection create these columns. It also changes how cells, footer summaries and group footers
 * are printed and exported, so Excel output gets numeric format strings and raw values.
 * BrarovoGridExportFormatter wraps an IGridViewPrintInfo. PrintRowCell swaps a cell's editor for
 * the duration of one print call, while the two footer methods lay out text bricks inside a panel
 * brick and advance printInfo.Y by the height used. The static XlsFormattingCulture is shared by
 * every formatter when numeric formats are expanded.
 */
#region usings

using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Text;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Printing;
using DevExpress.XtraPrinting;
using JetBrains.Annotations;
using Brarovo.Framework.Common;
using Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGridClipboard;
using DevExpress.XtraGrid.Views.Grid;
using Brarovo.Framework.Properties;

#endregion

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid
{
    public class BrarovoGridColumn : GridColumn, IBrarovoGridClipboardColumn
    {
        /// <summary>
        /// Формат для отображения сумм
        /// Строка при нулевом значении заменятся на пустую
        /// Применим только при FormatType = Numeric
        /// </summary>
        public const string FormatSumZeroAsBlank = "#,##0.00;-#,##0.00;\"\"";

        /// <summary>
        /// Формат для отображения сумм
        /// Строка при нулевом значении заменятся на дефис
        /// Применим только при FormatType = Numeric
        /// </summary>
        public const string FormatSumZeroAsDash = "#,##0.00;-#,##0.00;-";

        /// <summary>
        /// Формат для отображения количеств
        /// Строка при нулевом значении заменятся на пустую
        /// Применим только при FormatType = Numeric
        /// </summary>
        public const string FormatAmountZeroAsBlank = "0.000;-0.000;\"\"";

        /// <summary>
        /// Формат для отображения количеств
        /// Строка при нулевом значении заменятся на дефис
        /// Применим только при FormatType = Numeric
        /// </summary>
        public const string FormatAmountZeroAsDash = "0.000;-0.000;-";

        /// <summary>
        /// Имя поля в данных
        /// </summary>
        [Category("Brarovo properties")]
        public string BoundedDataId { get; set; }

        /// <summary>
        /// Defaults to true to match the DefaultValue attribute, so the designer writes the
        /// property only when it is false.
        /// </summary>
        private bool allowCopy = true;

        [Category("Brarovo properties"), DefaultValue(true)]
        public bool AllowCopy
        {
            get { return allowCopy; }
            set { allowCopy = value; }
        }

        private bool allowPaste = true;

        [Category("Brarovo properties"), DefaultValue(true)]
        public bool AllowPaste
        {
            get { return allowPaste; }
            set { allowPaste = value; }
        }

        private bool addToFieldChooser = true;

        [Category("Brarovo properties"), DefaultValue(true)]
        public bool AddToFieldChooser
        {
            get { return addToFieldChooser; }
            set { addToFieldChooser = value; }
        }

        /// <summary>
        /// Returns the column itself to satisfy the clipboard interface, letting the loader read
        /// FieldName and UnboundType.
        /// </summary>
        public GridColumn Column
        {
            get { return this; }
        }

        /// <summary>
        /// Compares FieldName with ordinal case-sensitive equality; a null on either side gives
        /// false, even when both are null.
        /// </summary>
        public static bool AreSame(GridColumn col1, GridColumn col2)
        {
            if (col1 == null) return false;
            if (col2 == null) return false;
            return col1.FieldName.Equals(col2.FieldName);
        }
    }

    public class BrarovoGridColumnCollection : GridColumnCollection
    {
        public BrarovoGridColumnCollection(ColumnView view) : base(view)
        {
        }

        /// <summary>
        /// Makes every column the view creates a BrarovoGridColumn, so the clipboard loader's
        /// OfType filter finds it.
        /// </summary>
        protected override GridColumn CreateColumn()
        {
            return new BrarovoGridColumn();
        }
    }

    public class BrarovoGridExportFormatter
    {
        /// <summary>
        /// Static, so one culture drives numeric format expansion for all grids in the process.
        /// </summary>
        public static System.Globalization.CultureInfo XlsFormattingCulture;

        private readonly IGridViewPrintInfo printInfo;

        internal BrarovoGridExportFormatter(IGridViewPrintInfo printInfo)
        {
            this.printInfo = printInfo;
        }

        /// <summary>
        /// Swaps in an export-specific editor for one cell, then restores the original in finally
        /// so the view keeps its editor even if printing throws.
        /// </summary>
        internal void PrintRowCell(Int32 rowHandle, GridCellInfo cell, Rectangle r)
        {
            var oldEditor = cell.Editor;
            try
            {
                cell.Editor = GetCustomEditor(cell.Column.DisplayFormat, cell.Editor);
                printInfo.BasePrintRowCell(rowHandle, cell, r);
            }
            finally
            {
                cell.Editor = oldEditor;
            }
        }

        [NotNull]
        private RepositoryItem GetCustomEditor(FormatInfo formatInfo, RepositoryItem defaultEditor)
        {
            // The Yes and No texts are set on the column's own editor object, so they remain on it
            // after printing.
            if (defaultEditor is RepositoryItemCheckEdit) // Если ячейка - чекбокс - отображать как Да / Нет
            {
                var ce = (RepositoryItemCheckEdit)defaultEditor;
                ce.DisplayValueChecked = Resources.Yes;
                ce.DisplayValueUnchecked = Resources.No;
                return ce;
            }
            // Non-text editors are printed as they are, with no export format applied.
            if (!(defaultEditor is RepositoryItemTextEdit))
            {
                // Если ячейка не текстовая - иная формула не сохранит значения в формате Excel.
                return defaultEditor;
            }
            RepositoryItem customEditor = null;
            // Numeric formats get an Excel format string; for example FormatSumZeroAsDash is
            // expanded with XlsFormattingCulture.
            var xlsxFormatString = FormatInfoToXlsxFormatString(formatInfo);
            if (xlsxFormatString != null)
            {
                customEditor = new RepositoryItemTextBrickBuilder(textBrick => textBrick.XlsxFormatString = xlsxFormatString);
            }
            else if (formatInfo.FormatType == FormatType.Custom && formatInfo.Format != null || formatInfo.FormatType == FormatType.DateTime)
            {
                // For custom or DateTime formats, the brick's value is replaced by its displayed
                // text, so the export writes the formatted text instead of the raw value.
                customEditor = new RepositoryItemTextBrickBuilder(textBrick => textBrick.TextValue = textBrick.Text); //Отменяем отображение даты и валюты в ячейке.
            }
            if (customEditor == null)
            {
                customEditor = defaultEditor;
            }
            else
            {
                // Copies the original editor's settings onto the builder so the printed text
                // matches the on-screen display.
                customEditor.Assign(defaultEditor);
            }
            return customEditor;
        }

        private string FormatInfoToXlsxFormatString(FormatInfo formatInfo)
        {
            // Exact, case-sensitive match: "n2" and "f2" return null, while "N2" is expanded.
            if (formatInfo.FormatType == FormatType.Numeric && !new[] { "n2", "f2" }.Contains(formatInfo.FormatString))
            {
                return DevExpress.Data.Mask.NumericFormatter.Expand(formatInfo.FormatString, XlsFormattingCulture);
            }
            return null;
        }

        /// <summary>
        /// A text editor that runs a setup action on each TextBrick it produces for printing.
        /// </summary>
        private sealed class RepositoryItemTextBrickBuilder : RepositoryItemTextEdit
        {
            private readonly Action<TextBrick> textBrickSetup;

            public RepositoryItemTextBrickBuilder(Action<TextBrick> textBrickSetup)
            {
                this.textBrickSetup = textBrickSetup;
            }

            public override IVisualBrick GetBrick(DevExpress.XtraEditors.PrintCellHelperInfo info)
            {
                var brick = base.GetBrick(info);
                var tb = brick as TextBrick;
                if (tb != null && textBrickSetup != null)
                {
                    textBrickSetup(tb);
                }
                return brick;
            }
        }

        /// <summary>
        /// Prints the view footer as one panel whose height fits the column with the most active
        /// summaries, one line per summary.
        /// </summary>
        internal void PrintFooterPanel(IBrickGraphics graph)
        {
            if (!printInfo.View.OptionsPrint.PrintFooter)
                return;

            var maxSummaryCount = 0;
            foreach (PrintColumnInfo printColumn in printInfo.Columns)
            {
                if (ColumnHasSummary(printColumn.Column))
                    maxSummaryCount = Math.Max(printColumn.Column.Summary.ActiveCount, maxSummaryCount);
            }
            if (maxSummaryCount == 0)
                return;

            var rowH = printInfo.GetFooterPanelHeight();
            var r = Rectangle.Empty;
            // For example rowH 20, RowLineCount 1 and a maximum of 3 summaries give a 60-unit
            // panel.
            var sumrowh = rowH * printInfo.RowLineCount * maxSummaryCount;
            r.Y = printInfo.Y;
            r.X = printInfo.Indent;
            r.Height = sumrowh;
            r.Width = printInfo.MaxRowWidth;
            printInfo.SetDefaultBrickStyle(graph, printInfo.Bricks["FooterPanel"]);
            var brick = (IPanelBrick)printInfo.DrawBrick(graph, "PanelBrick", r);
            brick.SeparableHorz = true; //DEVEXPRESS #WE12488
            var bricks = brick.Bricks;
            // Set while text bricks are added to the panel and cleared at the end of the method.
            printInfo.UsePanelBrickDisableDrawing = true;

            var brickStyle = (BrickStyle) printInfo.Bricks["FooterPanel"].Clone();

            const int padding = 2;
            brickStyle.Padding = new DevExpress.XtraPrinting.PaddingInfo(padding, padding, 0, 0);
            graph.DefaultBrickStyle = brickStyle;
            foreach (PrintColumnInfo printColumn in printInfo.Columns)
            {
                if (!ColumnHasSummary(printColumn.Column))
                    continue;
                for (var i = 0; i < printColumn.Column.Summary.ActiveCount; i++)
                {
                    r.X = printColumn.Bounds.X + printInfo.Indent;
                    // Positions are relative to the panel; with rowH 20, maximum 3 and RowIndex 0,
                    // summary i=2 sits at Y 40.
                    r.Y = printColumn.RowIndex * rowH * maxSummaryCount + rowH * i;
                    r.Width = printColumn.Bounds.Width;
                    r.Height = rowH * printColumn.RowCount;
                    // Cancels the indent added above, leaving X at the column bound relative to
                    // the panel, which itself starts at Indent.
                    r.X -= printInfo.Indent;
                    var item = GetSummaryActiveItem(printColumn.Column.Summary, i);
                    // Strips formatting markup from the display text before printing.
                    var text = StringPainter.Default.RemoveFormat(
                            item.GetDisplayText(item.SummaryValue, false), true);

                    var textBrick = printInfo.DrawTextBrick(
                        graph,
                        text,
                        r);

                    // The raw summary value and its format travel with the brick so an export can
                    // keep the number, not just the text.
                    textBrick.TextValue = item.SummaryValue;
                    textBrick.TextValueFormatString = item.DisplayFormat;

                    ((TextBrick) textBrick).XlsxFormatString = FormatInfoToXlsxFormatString(printColumn.Column.DisplayFormat);
                    bricks.Add(textBrick);
                }
            }
            // Moves the print cursor below the panel so following content does not overlap it.
            printInfo.Y = printInfo.Y + sumrowh;
            printInfo.UsePanelBrickDisableDrawing = false;
        }

        /// <summary>
        /// Prints fcount group footers, starting from prevRowHandle's group and walking up through
        /// its parents, with the indent shrinking one level each time.
        /// </summary>
        internal void PrintRowFooterCore(Int32 prevRowHandle, Int32 level, Int32 fcount)
        {
            var footerH = printInfo.GetGroupFooterHeight();
            var r = Rectangle.Empty;
            for (var i = 0; i < fcount; i++)
            {
                printInfo.View.GetParentRowHandle(prevRowHandle);
                // A footer prints when all groups are expanded for printing, when this group is
                // expanded, or when footers are always shown.
                if (printInfo.View.OptionsPrint.ExpandAllGroups ||
                    printInfo.View.GetRowExpanded(prevRowHandle) ||
                    printInfo.View.OptionsView.GroupFooterShowMode == GroupFooterShowMode.VisibleAlways)
                {
                    r.X = printInfo.Indent + level * printInfo.ViewViewInfo.LevelIndent;
                    // Narrows the width by the left offset so the right edge stays at MaxRowWidth.
                    r.Width = printInfo.MaxRowWidth - r.Left; //DEVEXPRESS #WE13464
                    r.Y = printInfo.Y;
                    r.Height = footerH * printInfo.RowLineCount + 2;
                    printInfo.SetDefaultBrickStyle(printInfo.Graph, printInfo.Bricks["GroupFooter"]);
                    var brick = (IPanelBrick)printInfo.DrawBrick(printInfo.Graph, "PanelBrick", r);
                    //#B121297
                    brick.Sides = CalcBrickBorders();
                    var bricks = brick.Bricks;
                    printInfo.UsePanelBrickDisableDrawing = true;
                    Rectangle parentrect = r;
                    brick.SeparableHorz = true; //DEVEXPRESS #WE12488
                    foreach (PrintColumnInfo pcolumn in printInfo.Columns)
                    {
                        if (!printInfo.View.IsShowRowFooterCell(prevRowHandle, pcolumn.Column))
                            continue;
                        var x = pcolumn.Bounds.X + printInfo.Indent;
                        // Clips columns that start left of the indented footer; for a parent X of
                        // 40, column x 30 and width 100, the cell becomes X 40 and width 90.
                        if (x < parentrect.X)
                        {//DEVEXPRESS #B139141 
                            r.Width = pcolumn.Bounds.Width - (parentrect.X - x);
                            r.X = parentrect.X;
                        }
                        else
                        {
                            r.X = x;
                            r.Width = pcolumn.Bounds.Width;
                        }
                        r.Y = pcolumn.RowIndex * footerH + 1 + printInfo.Y;
                        r.Height = pcolumn.RowCount * footerH;
                        // Converts to coordinates relative to the panel brick.
                        r = new Rectangle(r.X - parentrect.X, r.Y - parentrect.Y, r.Width, r.Height);
                        var textBrick = printInfo.DrawTextBrick(
                            printInfo.Graph,
                            StringPainter.Default.RemoveFormat(printInfo.View.GetRowFooterCellText(prevRowHandle, pcolumn.Column), true),
                            r);
                        var summaryItem = printInfo.View.GetRowSummaryItem(prevRowHandle, pcolumn.Column);
                        // Only group summary items get a raw value and format; other keys print as
                        // text only.
                        var gridGroupSummaryItem = summaryItem.Key as GridGroupSummaryItem;
                        if (gridGroupSummaryItem != null)
                        {
                            textBrick.TextValue = summaryItem.Value;
                            textBrick.TextValueFormatString = gridGroupSummaryItem.DisplayFormat;

                            ((TextBrick)textBrick).XlsxFormatString = FormatInfoToXlsxFormatString(pcolumn.Column.DisplayFormat);
                        }
                        textBrick.Sides = CalcBrickBorders();
                        bricks.Add(textBrick);
                    }
                    printInfo.UsePanelBrickDisableDrawing = false;
                    printInfo.Y = printInfo.Y + (footerH * printInfo.RowLineCount + 2);
                }
                // Moves to the parent group for the next, outer footer.
                prevRowHandle = printInfo.View.GetParentRowHandle(prevRowHandle);
                level--;
            }
        }


        private bool ColumnHasSummary(GridColumn column)
        {
            return column.Summary.Count > 0 && column.Summary.ActiveCount > 0;
        }
        /// <summary>
        /// Counts only items whose SummaryType is not None; for [Sum, None, Count], index 1 returns
        /// Count.
        /// </summary>
        private GridSummaryItem GetSummaryActiveItem(GridColumnSummaryItemCollection summary, int index)
        {
            if (index >= summary.ActiveCount)
                return null;
            var j = 0;
            for (var i = 0; i < summary.Count; i++)
            {
                if (summary[i].SummaryType != SummaryItemType.None)
                {
                    if (index == j++)
                        return summary[i];
                }
            }
            return null;
        }
        /// <summary>
        /// Derives cell borders from the print options for horizontal and vertical lines, with no
        /// border when both are off.
        /// </summary>
        private BorderSide CalcBrickBorders()
        {
            var sides = BorderSide.None;
            if (printInfo.View.OptionsPrint.PrintHorzLines) //Делаем ячейки таблицы отображаемыми горизонтально.
                sides |= BorderSide.Top | BorderSide.Bottom;
            if (printInfo.View.OptionsPrint.PrintVertLines) //Делаем ячейки таблицы отображаемыми вертикально.
                sides |= BorderSide.Left | BorderSide.Right;
            return sides;
        }

    }
}
