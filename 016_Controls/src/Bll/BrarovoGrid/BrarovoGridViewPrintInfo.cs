/*
 * Print and export info for BrarovoGridView that hands printing of row cells, the footer panel and
 * group footers to a BrarovoGridExportFormatter. In return it exposes protected members of
 * GridViewPrintInfo to that formatter through explicit IGridViewPrintInfo implementations, so the
 * formatter reads and moves the print state of this object. The footer heights come from private
 * fields of the base class, read by reflection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;

using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Printing;
using DevExpress.XtraPrinting;

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid
{
    /// <summary>
    /// Печать и экспорт <see cref="BrarovoGridView"/>: чекбоксы печатаются как Да/Нет, числовые форматы переводятся
    /// в форматы XLSX, итоги подвала и групп печатаются кирпичами со своими значениями (близнец
    /// <see cref="BrarovoBandedGridViewPrintInfo" /> для обычных гридов)
    /// </summary>
    internal class BrarovoGridViewPrintInfo : GridViewPrintInfo, IGridViewPrintInfo {

        /// <summary>
        /// One formatter per print info; it is created once and keeps a reference back to this
        /// object.
        /// </summary>
        private readonly BrarovoGridExportFormatter formatter;

        public BrarovoGridViewPrintInfo(PrintInfoArgs args)
            : base(args) {
                // The base constructor has already run, so the base print state the formatter
                // reaches through the interface is set up by now.
                formatter = new BrarovoGridExportFormatter(this);
        }

        protected override void PrintRowCell(int rowHandle, GridCellInfo cell, Rectangle r) {
            // All cell printing goes through the formatter; it can fall back to the stock printing
            // through BasePrintRowCell.
            formatter.PrintRowCell(rowHandle, cell, r);
        }

        public override void PrintFooterPanel(IBrickGraphics graph) {
            formatter.PrintFooterPanel(graph);
        }

        /// <summary>
        /// Функция печати подвала строк
        /// </summary>
        /// <param name="prevRowHandle">Предыдущий RowHandle</param>
        /// <param name="level">Уровень</param>
        /// <param name="fcount">Подстчет footer</param>
        ///
        protected override void PrintRowFooterCore(int prevRowHandle, int level, int fcount) {
            // Group footers go through the formatter too, with the same previous row handle, level
            // and footer count that the base would receive.
            formatter.PrintRowFooterCore(prevRowHandle, level, fcount);
        }


        GridView IGridViewPrintInfo.View {
            get { return View; }
        }

        IEnumerable<PrintColumnInfo> IGridViewPrintInfo.Columns {
            get { return Columns; }
        }

        int IGridViewPrintInfo.RowLineCount {
            get { return RowLineCount; }
        }

        int IGridViewPrintInfo.Y {
            get { return Y; }
            // The setter lets the formatter move the current vertical print position after it
            // draws its own bricks, so the rows that follow print below them.
            set { Y = value; }
        }

        int IGridViewPrintInfo.Indent {
            get { return Indent; }
        }

        int IGridViewPrintInfo.MaxRowWidth {
            // Backed by the base class field fMaxRowWidth, because the formatter has no other way
            // to read it.
            get { return fMaxRowWidth; }
        }

        BrickCache IGridViewPrintInfo.Bricks {
            get { return Bricks; }
        }

        bool IGridViewPrintInfo.UsePanelBrickDisableDrawing {
            get { return UsePanelBrickDisableDrawing; }
            set { UsePanelBrickDisableDrawing = value; }
        }

        IBrickGraphics IGridViewPrintInfo.Graph {
            get { return Graph; }
        }

        GridViewInfo IGridViewPrintInfo.ViewViewInfo {
            get { return ViewViewInfo; }
        }

        int IGridViewPrintInfo.GetGroupFooterHeight() 
        {
            // groupFooterHeight is a private field of the DevExpress class, looked up by name; if
            // it is not found, GetField returns null and the height is taken as 0.
            FieldInfo info = typeof(GridViewPrintInfo).GetField("groupFooterHeight", BindingFlags.Instance | BindingFlags.NonPublic);
            if (info != null) {
                return Convert.ToInt32(info.GetValue(this));
            }
            return 0;
        }

        int IGridViewPrintInfo.GetFooterPanelHeight()
        {
            // Same reflection lookup as the group footer height, for the private footerPanelHeight
            // field, with 0 when the field is not found.
            FieldInfo info = typeof(GridViewPrintInfo).GetField("footerPanelHeight", BindingFlags.Instance | BindingFlags.NonPublic);
            if (info != null) {
                return Convert.ToInt32(info.GetValue(this));
            }
            return 0;
        }

        void IGridViewPrintInfo.SetDefaultBrickStyle(IBrickGraphics graph, BrickStyle style) {
            SetDefaultBrickStyle(graph, style);
        }

        IVisualBrick IGridViewPrintInfo.DrawBrick(IBrickGraphics graph, string typeName, RectangleF rect) {
            return DrawBrick(graph, typeName, rect);
        }

        ITextBrick IGridViewPrintInfo.DrawTextBrick(IBrickGraphics graph, string text, RectangleF rect) {
            return DrawTextBrick(graph, text, rect);
        }

        void IGridViewPrintInfo.BasePrintRowCell(int rowHandle, GridCellInfo cell, Rectangle r) {
            // Calls base.PrintRowCell directly: calling PrintRowCell would go through the override
            // above into the formatter and loop back here endlessly.
            base.PrintRowCell(rowHandle, cell, r);
        }
    }
}
