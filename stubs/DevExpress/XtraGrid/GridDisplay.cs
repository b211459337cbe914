// Stand-in for DevExpress XtraGrid (not served): the WinForms DataGridView (virtual mode) inside a grid control that
// shows its main GridView — columns, rows, group rows, appearances — and passes the user's input to the view.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// DevExpress has no such table, because its views paint themselves. Here each view feature
    /// that appears on screen is one this class maps onto DataGridView, so a view option that this
    /// class never reads does not change what is shown.
    /// </summary>
    internal sealed class GridDisplay : DataGridView
    {
        private const int GroupIndent = 16;
        private readonly GridControl grid;
        private readonly List<Tuple<GridColumn, bool>> shown = new List<Tuple<GridColumn, bool>>();
        private GridView view;
        private Font boldFont;
        private bool syncing;
        private bool orderPending;
        private bool pressedOnFocusedCell;
        private int sortVersion;

        public GridDisplay(GridControl grid)
        {
            this.grid = grid;
            VirtualMode = true;
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            EditMode = DataGridViewEditMode.EditProgrammatically;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            BorderStyle = BorderStyle.None;
            BackgroundColor = SystemColors.Window;
            RowHeadersWidth = 24;
            StandardTab = true;
            DoubleBuffered = true;
            GroupPanel = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ControlDark, ForeColor = SystemColors.ControlLightLight, Visible = false };
        }

        /// <summary>Полоса группировки над таблицей.</summary>
        internal Label GroupPanel { get; private set; }

        public void Attach(GridView newView)
        {
            view = newView;
            syncing = true;
            try
            {
                RowCount = 0;
                Columns.Clear();
                shown.Clear();
            }
            finally
            {
                syncing = false;
            }
            Sync();
        }

        internal GridColumn ColumnAt(int columnIndex)
        {
            return columnIndex >= 0 && columnIndex < Columns.Count ? Columns[columnIndex].Tag as GridColumn : null;
        }

        private int DisplayIndexOf(GridColumn column)
        {
            for (var i = 0; i < Columns.Count; i++)
                if (Columns[i].Tag == column) return i;
            return -1;
        }

        private int HandleAt(int rowIndex)
        {
            return view != null ? view.GetVisibleRowHandle(rowIndex) : GridControl.InvalidRowHandle;
        }

        private MouseEventArgs ToGrid(MouseEventArgs e)
        {
            return new DXMouseEventArgs(e.Button, e.Clicks, e.X + Left, e.Y + Top, e.Delta);
        }

        #region Sync with the view

        /// <summary>Показывает представление заново: столбцы, настройки, число строк, фокус.</summary>
        public void Sync()
        {
            if (view == null) return;
            syncing = true;
            try
            {
                // Bands of a banded view are never read here, so only column headers are shown,
                // while DevExpress draws a row of band headers above them.
                var columns = view.DisplayedColumns.Select(c => Tuple.Create(c, view.IsCheckColumn(c))).ToList();
                if (!new HashSet<Tuple<GridColumn, bool>>(columns).SetEquals(shown))
                {
                    RowCount = 0;
                    Columns.Clear();
                    shown.Clear();
                    foreach (var t in columns)
                    {
                        // Only columns that the view marks as check columns get a check box, and
                        // every other cell shows its display text. Cell editors that DevExpress
                        // paints in place, such as images or progress bars, therefore appear only
                        // as text here.
                        DataGridViewColumn dc = t.Item2 ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                        dc.Tag = t.Item1;
                        dc.SortMode = DataGridViewColumnSortMode.Programmatic;
                        Columns.Add(dc);
                    }
                    shown.AddRange(columns);
                }
                var options = view.OptionsView;
                AutoSizeColumnsMode = options.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                // по порядку показа: DisplayIndex одного столбца сдвигает остальные
                foreach (var dc in Columns.Cast<DataGridViewColumn>().OrderBy(c => columns.FindIndex(t => t.Item1 == (GridColumn)c.Tag)).ToList())
                {
                    var column = (GridColumn)dc.Tag;
                    dc.DisplayIndex = columns.FindIndex(t => t.Item1 == column);
                    dc.HeaderText = column.GetCaption();
                    dc.ToolTipText = column.ToolTip ?? string.Empty;
                    dc.MinimumWidth = Math.Max(2, column.MinWidth);
                    dc.Width = column.MaxWidth > 0 ? Math.Min(column.Width, column.MaxWidth) : column.Width;
                    dc.FillWeight = Math.Max(1, column.Width);
                    dc.Resizable = column.OptionsColumn.FixedWidth ? DataGridViewTriState.False : DataGridViewTriState.True;
                    if (column.OptionsColumn.FixedWidth) dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    dc.HeaderCell.SortGlyphDirection = column.SortOrder == Data.ColumnSortOrder.Ascending ? SortOrder.Ascending
                        : column.SortOrder == Data.ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
                }
                RowHeadersVisible = options.ShowIndicator;
                ColumnHeadersVisible = options.ShowColumnHeaders;
                MultiSelect = view.OptionsSelection.MultiSelect;
                AllowUserToOrderColumns = view.OptionsCustomization.AllowColumnMoving;
                ScrollBars = view.HorzScrollVisibility == ScrollVisibility.Never
                    ? (view.VertScrollVisibility == ScrollVisibility.Never ? ScrollBars.None : ScrollBars.Vertical)
                    : (view.VertScrollVisibility == ScrollVisibility.Never ? ScrollBars.Horizontal : ScrollBars.Both);
                var empty = view.Appearance.Empty;
                BackgroundColor = empty.Options.UseBackColor && !empty.BackColor.IsEmpty ? empty.BackColor : SystemColors.Window;
                var line = view.Appearance.HorzLine;
                GridColor = line.Options.UseBackColor && !line.BackColor.IsEmpty ? line.BackColor : SystemColors.ControlDark;
                var count = Columns.Count > 0 ? view.RowCount : 0;
                if (RowCount != count) RowCount = count;
                SyncFocusCore();
                var grouped = view.GroupColumns;
                GroupPanel.Visible = options.ShowGroupPanel;
                // The group panel is one line of text with the grouped captions. It does not show
                // the header buttons of DevExpress, so here columns cannot be grouped, ungrouped
                // or reordered by dragging them to or from the panel.
                GroupPanel.Text = grouped.Count > 0 ? string.Join("  ›  ", grouped.Select(c => c.GetCaption())) : view.GroupPanelText;
            }
            finally
            {
                syncing = false;
            }
            Invalidate();
        }

        /// <summary>Переносит фокус и выделение представления на таблицу.</summary>
        public void SyncFocus()
        {
            if (syncing)
            {
                Invalidate();
                return;
            }
            syncing = true;
            try
            {
                SyncFocusCore();
            }
            finally
            {
                syncing = false;
            }
            Invalidate();
        }

        private void SyncFocusCore()
        {
            var index = view.GetVisibleIndex(view.FocusedRowHandle);
            if (index < 0 || index >= RowCount || Columns.Count == 0)
            {
                if (CurrentCell != null) CurrentCell = null;
                return;
            }
            var column = DisplayIndexOf(view.FocusedColumn);
            if (column < 0) column = CurrentCell != null ? CurrentCell.ColumnIndex : Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).First().Index;
            if (CurrentCell == null || CurrentCell.RowIndex != index || CurrentCell.ColumnIndex != column) CurrentCell = this[column, index];
            ClearSelection();
            foreach (var handle in view.GetSelectedRows())
            {
                var row = view.GetVisibleIndex(handle);
                if (row >= 0 && row < RowCount) Rows[row].Selected = true;
            }
        }

        /// <summary>Кладёт редактор поверх ячейки (в гриде, над таблицей) и даёт ему фокус.</summary>
        public void PlaceEditor(BaseEdit editor, int rowIndex, GridColumn column)
        {
            var columnIndex = DisplayIndexOf(column);
            if (rowIndex < 0 || columnIndex < 0) return;
            var cell = GetCellDisplayRectangle(columnIndex, rowIndex, false);
            if (cell.IsEmpty)
            {
                FirstDisplayedScrollingRowIndex = rowIndex;
                cell = GetCellDisplayRectangle(columnIndex, rowIndex, false);
            }
            editor.Bounds = new Rectangle(cell.X + Left, cell.Y + Top, cell.Width, Math.Max(cell.Height, editor.Height));
            grid.Controls.Add(editor);
            editor.BringToFront();
            editor.Focus();
        }

        #endregion

        #region Values and painting

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValueNeeded(e);
            var handle = HandleAt(e.RowIndex);
            var column = ColumnAt(e.ColumnIndex);
            if (view == null || column == null || !view.IsDataRow(handle))
            {
                e.Value = null;
                return;
            }
            if (shown.Any(t => t.Item1 == column && t.Item2))
            {
                var value = view.GetRowCellValue(handle, column);
                e.Value = value is bool && (bool)value;
            }
            else e.Value = view.GetRowCellDisplayText(handle, column);
        }

        protected override void OnRowPrePaint(DataGridViewRowPrePaintEventArgs e)
        {
            var handle = HandleAt(e.RowIndex);
            if (view == null || !view.IsGroupRow(handle))
            {
                base.OnRowPrePaint(e);
                return;
            }
            PaintGroupRow(e.Graphics, e.RowBounds, handle);
            e.Handled = true;
        }

        /// <summary>Строка группы: отступ уровня, знак +/-, «Столбец: значение (число строк)».</summary>
        private void PaintGroupRow(Graphics g, Rectangle bounds, int handle)
        {
            var selected = handle == view.FocusedRowHandle;
            g.FillRectangle(selected ? SystemBrushes.Highlight : SystemBrushes.Control, bounds);
            var group = view.GetGroup(handle);
            var x = bounds.X + (RowHeadersVisible ? RowHeadersWidth : 0) + group.Level * GroupIndent - HorizontalScrollingOffset + 4;
            var box = new Rectangle(x, bounds.Y + (bounds.Height - 9) / 2, 9, 9);
            g.FillRectangle(SystemBrushes.Window, box);
            g.DrawRectangle(SystemPens.ControlDarkDark, box);
            g.DrawLine(SystemPens.ControlText, box.X + 2, box.Y + 4, box.Right - 2, box.Y + 4);
            if (!group.Info.Expanded) g.DrawLine(SystemPens.ControlText, box.X + 4, box.Y + 2, box.X + 4, box.Bottom - 2);
            var text = string.Format("{0}: {1} ({2})", group.Column.GetCaption(), view.FormatValue(group.Column, group.Value), group.Last - group.First + 1);
            if (boldFont == null || boldFont.FontFamily != Font.FontFamily) boldFont = new Font(Font, FontStyle.Bold);
            TextRenderer.DrawText(g, text, boldFont, new Rectangle(box.Right + 6, bounds.Y, bounds.Width, bounds.Height),
                selected ? SystemColors.HighlightText : SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            g.DrawLine(SystemPens.ControlDark, bounds.Left, bounds.Bottom - 1, bounds.Right, bounds.Bottom - 1);
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (view == null || e.ColumnIndex < 0) return;
            var column = ColumnAt(e.ColumnIndex);
            if (column == null) return;
            if (e.RowIndex < 0)
            {
                if (view.HasCustomDrawColumnHeader) PaintHeader(e, column);
                return;
            }
            var handle = HandleAt(e.RowIndex);
            if (!view.IsDataRow(handle)) return;
            var appearance = view.GetCellAppearance(handle, column, e.RowIndex);
            if (view.HasCustomDrawCell)
            {
                var args = new RowCellCustomDrawEventArgs(e.Graphics, e.CellBounds, appearance, handle, column);
                view.RaiseCustomDrawCell(args);
                if (args.Handled)
                {
                    e.Handled = true;
                    return;
                }
            }
            Apply(e.CellStyle, appearance, view.GetColumnType(column));
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.Focus);
            if (appearance.Options.UseFont && appearance.Font != null && appearance.Font.Strikeout) StrikeOut(e);
            e.Handled = true;
        }

        /// <summary>Зачёркивает текст ячейки (Mono рисует шрифт Strikeout без линии).</summary>
        private static void StrikeOut(DataGridViewCellPaintingEventArgs e)
        {
            var text = e.FormattedValue as string;
            if (string.IsNullOrEmpty(text)) return;
            var size = TextRenderer.MeasureText(text, e.CellStyle.Font);
            var bounds = e.CellBounds;
            var right = e.CellStyle.Alignment == DataGridViewContentAlignment.MiddleRight;
            var x = right ? bounds.Right - 4 - size.Width : bounds.X + 2;
            var y = bounds.Y + bounds.Height / 2;
            using (var pen = new Pen(e.CellStyle.ForeColor))
            {
                e.Graphics.DrawLine(pen, Math.Max(bounds.X, x), y, Math.Min(bounds.Right - 2, x + size.Width), y);
            }
        }

        private static void Apply(DataGridViewCellStyle style, AppearanceObject a, Type type)
        {
            style.BackColor = style.SelectionBackColor = a.BackColor;
            style.ForeColor = style.SelectionForeColor = a.ForeColor;
            if (a.Options.UseFont && a.Font != null) style.Font = a.Font;
            var align = a.TextOptions.HAlignment;
            if (align == HorzAlignment.Default)
            {
                var t = Nullable.GetUnderlyingType(type) ?? type;
                align = t.IsPrimitive && t != typeof(bool) && t != typeof(char) || t == typeof(decimal) ? HorzAlignment.Far : HorzAlignment.Near;
            }
            style.Alignment = align == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight
                : align == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
            style.WrapMode = a.TextOptions.WordWrap == WordWrap.Wrap ? DataGridViewTriState.True : DataGridViewTriState.False;
        }

        /// <summary>CustomDrawColumnHeader: заголовок со значком сортировки и рисовальщиком, который может нарисовать его сам.</summary>
        private void PaintHeader(DataGridViewCellPaintingEventArgs e, GridColumn column)
        {
            var info = new GridColumnInfoArgs { Bounds = e.CellBounds, Type = GridColumnInfoType.Column, Caption = column.GetCaption(), Graphics = e.Graphics };
            if (column.SortOrder != Data.ColumnSortOrder.None)
            {
                var glyph = new ObjectInfoArgs { Bounds = new Rectangle(e.CellBounds.Right - 14, e.CellBounds.Y + (e.CellBounds.Height - 7) / 2, 9, 7) };
                info.InnerElements.Add(new DrawElementInfo(new SortedShapeObjectPainter(), glyph));
            }
            var args = new ColumnHeaderCustomDrawEventArgs(e.Graphics, e.CellBounds, new AppearanceObject(), column, info, new GridHeaderPainter());
            view.RaiseCustomDrawColumnHeader(args);
            e.Handled = args.Handled;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The empty-space custom draw is raised only while the view has no rows, whereas
            // DevExpress raises CustomDrawEmptyForeground whenever it paints the view's empty
            // area, and handlers there test RowCount themselves.
            if (view != null && view.RowCount == 0)
                view.RaiseCustomDrawEmptyForeground(new CustomDrawEventArgs(e.Graphics, ClientRectangle, view.Appearance.Empty));
        }

        #endregion

        #region User input

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (syncing || view == null || CurrentCell == null) return;
            syncing = true;
            try
            {
                var column = ColumnAt(CurrentCell.ColumnIndex);
                if (column != null && column.OptionsColumn.AllowFocus) view.FocusedColumn = column;
                view.SetFocusedRow(HandleAt(CurrentCell.RowIndex), true);
            }
            finally
            {
                syncing = false;
            }
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            if (syncing || view == null) return;
            view.SetUserSelection(SelectedRows.Cast<DataGridViewRow>().Select(r => HandleAt(r.Index)));
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (view == null)
            {
                base.OnMouseDown(e);
                return;
            }
            view.CloseEditor();
            var ge = ToGrid(e);
            var hit = view.CalcHitInfo(ge.Location);
            pressedOnFocusedCell = hit.InRowCell && hit.RowHandle == view.FocusedRowHandle && hit.Column == view.FocusedColumn;
            sortVersion = SortVersion();
            view.RaiseMouseDown(ge);
            grid.RaiseMouseDown(ge);
            if (e.Button == MouseButtons.Right && hit.InRow && !view.IsRowSelected(hit.RowHandle)) view.FocusedRowHandle = hit.RowHandle;
            if (e.Button == MouseButtons.Left && view.IsGroupRow(hit.RowHandle) && e.X < (RowHeadersVisible ? RowHeadersWidth : 0) + (view.GetGroup(hit.RowHandle).Level + 1) * GroupIndent + 8)
                view.SetGroupExpanded(hit.RowHandle, !view.GetRowExpanded(hit.RowHandle), false);
            // правая кнопка не меняет выделенных строк (DataGridView в Mono выделил бы строку под мышью)
            if (e.Button != MouseButtons.Right) base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (view == null) return;
            var ge = ToGrid(e);
            var hit = view.CalcHitInfo(ge.Location);
            view.RaiseMouseUp(ge);
            grid.RaiseMouseUp(ge);
            if (e.Button == MouseButtons.Left && hit.HitTest == GridHitTest.Column && hit.Column != null && sortVersion == SortVersion())
                view.SortByHeader(hit.Column, (ModifierKeys & Keys.Control) != 0);
            else if (e.Button == MouseButtons.Left && hit.InRowCell && hit.RowHandle == view.FocusedRowHandle)
            {
                if (view.IsCheckColumn(hit.Column)) view.ToggleCell(hit.RowHandle, hit.Column);
                else if (hit.Column == view.FocusedColumn && (pressedOnFocusedCell || !view.OptionsSelection.MultiSelect)) view.ShowEditor();
            }
            else if (e.Button == MouseButtons.Right && hit.InRow) view.ShowRowMenu(this, e.Location, hit);
        }

        /// <summary>Отпечаток (хеш) сортировки, по которому видно, что обработчики мыши сами поменяли сортировку.</summary>
        private int SortVersion()
        {
            var hash = view.SortInfo.Count * 31 + view.SortInfo.GroupCount;
            for (var i = 0; i < view.SortInfo.Count; i++) hash = hash * 17 + view.SortInfo[i].Column.GetHashCode() + (int)view.SortInfo[i].SortOrder;
            return hash;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            grid.RaiseClick(ToGrid(e));
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (view == null) return;
            var ge = ToGrid(e);
            var hit = view.CalcHitInfo(ge.Location);
            if (e.Button == MouseButtons.Left && view.IsGroupRow(hit.RowHandle))
                view.SetGroupExpanded(hit.RowHandle, !view.GetRowExpanded(hit.RowHandle), false);
            view.RaiseDoubleClick(ge);
            grid.RaiseDoubleClick(ge);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            grid.RaiseMouseMove(ToGrid(e));
        }

        protected override bool IsInputKey(Keys keyData)
        {
            var key = keyData & Keys.KeyCode;
            return key == Keys.Enter || key == Keys.Escape || base.IsInputKey(keyData);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if ((keyData & Keys.KeyCode) == Keys.Enter)
            {
                OnKeyDown(new KeyEventArgs(keyData));
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (view != null) view.RaiseKeyDown(e);
            if (!e.Handled) grid.RaiseKeyDown(e);
            if (e.Handled || view == null) return;
            var handle = view.FocusedRowHandle;
            var column = view.FocusedColumn;
            switch (e.KeyCode)
            {
                case Keys.F2:
                case Keys.Enter:
                    if (view.IsGroupRow(handle)) view.SetGroupExpanded(handle, !view.GetRowExpanded(handle), false);
                    else if (column != null && !view.IsCheckColumn(column)) view.ShowEditor();
                    e.Handled = true;
                    return;
                case Keys.Space:
                    if (column != null && view.IsCheckColumn(column) && view.IsDataRow(handle))
                    {
                        view.ToggleCell(handle, column);
                        e.Handled = true;
                        return;
                    }
                    break;
                case Keys.Add:
                case Keys.Right:
                case Keys.Subtract:
                case Keys.Left:
                    if (view.IsGroupRow(handle))
                    {
                        view.SetGroupExpanded(handle, e.KeyCode == Keys.Add || e.KeyCode == Keys.Right, false);
                        e.Handled = true;
                        return;
                    }
                    break;
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            grid.RaiseKeyUp(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            grid.RaiseKeyPress(e);
        }

        protected override void OnScroll(ScrollEventArgs e)
        {
            if (view != null) view.CloseEditor();
            base.OnScroll(e);
        }

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            var column = e.Column.Tag as GridColumn;
            if (syncing || view == null || column == null || AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill) return;
            syncing = true;
            try
            {
                column.Width = e.Column.Width;
            }
            finally
            {
                syncing = false;
            }
            view.RaiseColumnWidthChanged(column);
        }

        /// <summary>Столбец перетащили на новое место: DragObjectOver может запретить, иначе порядок уходит в представление.</summary>
        protected override void OnColumnDisplayIndexChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnDisplayIndexChanged(e);
            if (syncing || view == null || orderPending || !IsHandleCreated) return;
            orderPending = true;
            var moved = e.Column.Tag as GridColumn;
            var index = e.Column.DisplayIndex;
            BeginInvoke(new Action(() =>
            {
                orderPending = false;
                if (view == null) return;
                // DragObjectOver is raised only once, after the header has been dropped, and it is
                // given the final index. DevExpress raises it repeatedly while the header is still
                // being dragged.
                if (moved != null && !view.RaiseDragObjectOver(moved, index))
                {
                    Sync();
                    return;
                }
                var order = Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).Select(c => (GridColumn)c.Tag).ToList();
                view.BeginUpdate();
                for (var i = 0; i < order.Count; i++) order[i].VisibleIndex = i;
                view.EndUpdate();
            }));
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Sync();
        }

        #endregion
    }
}
