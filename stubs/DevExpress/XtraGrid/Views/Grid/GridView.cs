// Stand-in for DevExpress XtraGrid (not served): the table view. It shows the rows of its ColumnView in the grid
// control's DataGridView, with appearances, group rows, selection, hit info, custom-draw and menu events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Printing;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// Keeps the table view's rows, selection, groups and options in memory, and draws them through
    /// the grid control's DataGridView-based Display only while this view is the control's
    /// MainView. When Display is null, TopRowIndex and LeftCoord return the cached topRowIndex and
    /// leftCoord values, and layout, focus and editor placement calls do nothing. Cell colours
    /// start from system colours, then take the row, odd-row, selection and focused-cell
    /// appearances in that order, and RowCellStyle handlers get that same appearance object to
    /// change last.
    /// </summary>
    public class GridView : ColumnView
    {
        private string groupPanelText = "Drag a column header here to group by that column";
        private int topRowIndex;
        private int leftCoord;

        public GridView()
        {
            Appearance = new GridViewAppearances();
            GroupSummary = new GridGroupSummaryItemCollection(this);
        }

        public event ColumnEventHandler ColumnWidthChanged;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event CustomDrawEventHandler CustomDrawEmptyForeground;
        public event DragObjectOverEventHandler DragObjectOver;
        public event RowCellStyleEventHandler RowCellStyle;
        public event GridMenuEventHandler ShowGridMenu;

        public GridViewAppearances Appearance { get; private set; }
        public GridGroupSummaryItemCollection GroupSummary { get; private set; }
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsHint OptionsHint { get; } = new GridOptionsHint();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public ScrollVisibility HorzScrollVisibility { get; set; }
        public ScrollVisibility VertScrollVisibility { get; set; }

        public string GroupPanelText
        {
            get { return groupPanelText; }
            set { groupPanelText = value ?? string.Empty; OnLayoutChanged(); }
        }

        /// <summary>Таблица, в которой представление показано (если оно главное в гриде).</summary>
        internal GridDisplay Display => GridControl != null && ReferenceEquals(GridControl.MainView, this) ? GridControl.Display : null;

        /// <summary>Первая видимая строка (номер среди видимых).</summary>
        public int TopRowIndex
        {
            get
            {
                var display = Display;
                return display != null && display.RowCount > 0 && display.FirstDisplayedScrollingRowIndex >= 0 ? display.FirstDisplayedScrollingRowIndex : topRowIndex;
            }
            set
            {
                topRowIndex = Math.Max(0, value);
                var display = Display;
                if (display != null && value >= 0 && value < display.RowCount) display.FirstDisplayedScrollingRowIndex = value;
            }
        }

        /// <summary>Горизонтальная прокрутка в пикселях.</summary>
        public int LeftCoord
        {
            get { return Display != null ? Display.HorizontalScrollingOffset : leftCoord; }
            set
            {
                leftCoord = Math.Max(0, value);
                if (Display != null && Display.Columns.Count > 0) Display.HorizontalScrollingOffset = leftCoord;
            }
        }

        /// <summary>Показываемые столбцы: видимые, кроме сгруппированных (если их не велено показывать).</summary>
        internal List<GridColumn> DisplayedColumns
        {
            get
            {
                var grouped = GroupColumns;
                return VisibleColumnList.Where(c => OptionsView.ShowGroupedColumns || !grouped.Contains(c)).ToList();
            }
        }

        internal override void OnLayoutChanged()
        {
            if (IsLocked) return;
            var display = Display;
            if (display != null) display.Sync();
        }

        internal override void OnFocusChanged()
        {
            var display = Display;
            if (display != null && !IsLocked) display.SyncFocus();
        }

        internal override void PlaceEditor(BaseEdit editor)
        {
            var display = Display;
            if (display != null) display.PlaceEditor(editor, GetVisibleIndex(FocusedRowHandle), FocusedColumn);
        }

        protected override BaseViewPrintInfo CreatePrintInfoInstance(PrintInfoArgs args)
        {
            return new GridViewPrintInfo(args);
        }

        /// <summary>Выгружает представление в текстовый файл — печатью через его PrintInfo.</summary>
        public void ExportToText(string filePath)
        {
            PrintToFile(filePath);
        }

        /// <summary>Печатает представление простым текстом в файл <paramref name="path"/>.</summary>
        internal void PrintToFile(string path)
        {
            var info = CreatePrintInfo() as GridViewPrintInfo;
            if (info != null) info.PrintToFile(path);
        }

        #region Rows, groups, selection

        public int[] GetSelectedRows()
        {
            if (!OptionsSelection.MultiSelect) return IsDataRow(FocusedRowHandle) ? new[] { FocusedRowHandle } : new int[0];
            return Selection.OrderBy(GetVisibleIndex).ToArray();
        }

        public bool IsRowSelected(int rowHandle)
        {
            return OptionsSelection.MultiSelect ? Selection.Contains(rowHandle) : rowHandle == FocusedRowHandle && IsValidRowHandle(rowHandle);
        }

        public void ClearSelection()
        {
            Selection.Clear();
            OnFocusChanged();
        }

        /// <summary>Выделение, сделанное пользователем в таблице.</summary>
        internal void SetUserSelection(IEnumerable<int> rowHandles)
        {
            Selection.Clear();
            Selection.AddRange(rowHandles.Where(IsDataRow));
        }

        public int GetParentRowHandle(int rowHandle)
        {
            return GetParentGroupHandle(rowHandle);
        }

        public bool GetRowExpanded(int rowHandle)
        {
            return IsGroupExpanded(rowHandle);
        }

        public void ExpandGroupRow(int rowHandle, bool recursive)
        {
            SetGroupExpanded(rowHandle, true, recursive);
        }

        public void CollapseAllGroups()
        {
            SetAllGroupsExpanded(false);
        }

        /// <summary>
        /// This stub never returns Partially. A row that the DataGridView marks as Displayed counts
        /// as Visible even when only part of it is on screen. The DevExpress GridView reports such
        /// rows as Partially.
        /// </summary>
        public RowVisibleState IsRowVisible(int rowHandle)
        {
            var index = GetVisibleIndex(rowHandle);
            var display = Display;
            if (index < 0 || display == null || index >= display.RowCount) return RowVisibleState.Hidden;
            return display.Rows[index].Displayed ? RowVisibleState.Visible : RowVisibleState.Hidden;
        }

        public void MakeRowVisible(int rowHandle, bool invalidate)
        {
            if (GetVisibleIndex(rowHandle) < 0)
            {
                ExpandParents(rowHandle);
                OnLayoutChanged();
            }
            var index = GetVisibleIndex(rowHandle);
            var display = Display;
            if (display != null && index >= 0 && index < display.RowCount && !display.Rows[index].Displayed)
                display.FirstDisplayedScrollingRowIndex = index;
            if (invalidate && display != null) display.Invalidate();
        }

        #endregion

        #region Group summaries

        private GridGroupSummaryItem FindGroupSummary(GridColumn column)
        {
            return GroupSummary.OfType<GridGroupSummaryItem>().FirstOrDefault(i => i.FieldName == column.FieldName && i.SummaryType != SummaryItemType.None);
        }

        public bool IsShowRowFooterCell(int rowHandle, GridColumn column)
        {
            return column != null && FindGroupSummary(column) != null && GetParentRowHandle(rowHandle) != GridControl.InvalidRowHandle;
        }

        /// <summary>Итог группы строки <paramref name="rowHandle"/> по столбцу: ключ — элемент итога, значение — итог.</summary>
        public DictionaryEntry GetRowSummaryItem(int rowHandle, GridColumn column)
        {
            var item = column != null ? FindGroupSummary(column) : null;
            var group = IsGroupRow(rowHandle) ? rowHandle : GetParentRowHandle(rowHandle);
            if (item == null || group == GridControl.InvalidRowHandle) return new DictionaryEntry();
            return new DictionaryEntry(item, CalcSummary(item, GetGroupDataRows(group)));
        }

        public string GetRowFooterCellText(int rowHandle, GridColumn column)
        {
            var entry = GetRowSummaryItem(rowHandle, column);
            var item = entry.Key as GridSummaryItem;
            return item != null ? item.GetDisplayText(entry.Value, true) : string.Empty;
        }

        #endregion

        public void BestFitColumns()
        {
            var font = Display != null ? Display.Font : Control.DefaultFont;
            foreach (var column in DisplayedColumns.Where(c => !c.OptionsColumn.FixedWidth))
            {
                var width = TextRenderer.MeasureText(column.GetCaption(), font).Width + 20;
                foreach (var handle in AllDataRowHandles())
                    width = Math.Max(width, TextRenderer.MeasureText(GetRowCellDisplayText(handle, column), font).Width + 10);
                if (column.MaxWidth > 0) width = Math.Min(width, column.MaxWidth);
                column.Width = width;
            }
        }

        #region Hit info

        internal virtual GridHitInfo CreateHitInfo()
        {
            return new GridHitInfo();
        }

        /// <summary>Что под точкой <paramref name="pt"/> (в координатах грида): строка, ячейка, заголовок столбца, его край.</summary>
        public virtual GridHitInfo CalcHitInfo(Point pt)
        {
            // This stub can only tell apart row cells, row indicators, column headers, the last
            // four pixels of a header as its edge, the top-left corner and empty space. The
            // DevExpress GridView also reports hits on the group panel, the footer and the filter
            // panel, which this stub never does.
            var info = CreateHitInfo();
            var display = Display;
            if (display == null) return info;
            var p = new Point(pt.X - display.Left, pt.Y - display.Top);
            if (!display.ClientRectangle.Contains(p)) return info;
            info.IsValid = true;
            var hit = display.HitTest(p.X, p.Y);
            switch (hit.Type)
            {
                case DataGridViewHitTestType.Cell:
                case DataGridViewHitTestType.RowHeader:
                    info.RowHandle = GetVisibleRowHandle(hit.RowIndex);
                    info.InRow = true;
                    info.Column = display.ColumnAt(hit.ColumnIndex);
                    info.InRowCell = hit.Type == DataGridViewHitTestType.Cell && IsDataRow(info.RowHandle);
                    info.HitTest = hit.Type == DataGridViewHitTestType.Cell ? GridHitTest.Row : GridHitTest.RowIndicator;
                    break;
                case DataGridViewHitTestType.ColumnHeader:
                    info.Column = display.ColumnAt(hit.ColumnIndex);
                    info.InColumnPanel = true;
                    var bounds = display.GetCellDisplayRectangle(hit.ColumnIndex, -1, false);
                    info.HitTest = p.X >= bounds.Right - 4 ? GridHitTest.ColumnEdge : GridHitTest.Column;
                    break;
                case DataGridViewHitTestType.TopLeftHeader:
                    info.InColumnPanel = true;
                    break;
                default:
                    info.HitTest = GridHitTest.EmptyRow;
                    break;
            }
            return info;
        }

        #endregion

        #region Painting

        /// <summary>Оформление ячейки: строка, нечётная, выделенная, сфокусированная; затем обработчики RowCellStyle.</summary>
        internal AppearanceObject GetCellAppearance(int rowHandle, GridColumn column, int visibleIndex)
        {
            var a = new AppearanceObject { BackColor = SystemColors.Window, ForeColor = SystemColors.WindowText };
            Merge(a, Appearance.Row);
            if (OptionsView.EnableAppearanceOddRow && visibleIndex % 2 == 1) Merge(a, Appearance.OddRow);
            var focused = rowHandle == FocusedRowHandle;
            if (focused || IsRowSelected(rowHandle))
            {
                var active = GridControl != null && GridControl.ContainsFocus;
                var style = !active ? Appearance.HideSelectionRow : focused ? Appearance.FocusedRow : Appearance.SelectedRow;
                if (!style.Options.UseBackColor && !style.Options.UseForeColor)
                {
                    a.BackColor = active ? SystemColors.Highlight : SystemColors.ControlLight;
                    a.ForeColor = active ? SystemColors.HighlightText : SystemColors.ControlText;
                }
                Merge(a, style);
                if (focused && column == FocusedColumn && OptionsSelection.EnableAppearanceFocusedCell) Merge(a, Appearance.FocusedCell);
            }
            var e = new RowCellStyleEventArgs(rowHandle, column, a);
            RowCellStyle?.Invoke(this, e);
            return a;
        }

        internal static void Merge(AppearanceObject target, AppearanceObject source)
        {
            if (source.Options.UseBackColor) target.BackColor = source.BackColor;
            if (source.Options.UseForeColor) target.ForeColor = source.ForeColor;
            if (source.Options.UseFont && source.Font != null) target.Font = source.Font;
            if (source.Options.UseTextOptions)
            {
                target.Options.UseTextOptions = true;
                target.TextOptions.HAlignment = source.TextOptions.HAlignment;
                target.TextOptions.WordWrap = source.TextOptions.WordWrap;
                target.TextOptions.Trimming = source.TextOptions.Trimming;
            }
        }

        internal bool HasCustomDrawCell => CustomDrawCell != null;

        internal bool HasCustomDrawColumnHeader => CustomDrawColumnHeader != null;

        internal void RaiseCustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            CustomDrawCell?.Invoke(this, e);
        }

        internal void RaiseCustomDrawColumnHeader(ColumnHeaderCustomDrawEventArgs e)
        {
            CustomDrawColumnHeader?.Invoke(this, e);
        }

        internal void RaiseCustomDrawEmptyForeground(CustomDrawEventArgs e)
        {
            CustomDrawEmptyForeground?.Invoke(this, e);
        }

        internal void RaiseColumnWidthChanged(GridColumn column)
        {
            ColumnWidthChanged?.Invoke(this, new ColumnEventArgs(column));
        }

        /// <summary>DragObjectOver о перетаскиваемом столбце; false — место запрещено.</summary>
        internal bool RaiseDragObjectOver(GridColumn column, int index)
        {
            var e = new DragObjectOverEventArgs(column, new Dragging.PositionInfo(index));
            DragObjectOver?.Invoke(this, e);
            return e.DropInfo.Valid;
        }

        /// <summary>ShowGridMenu для меню строки; показывает пункты, которые в него добавили.</summary>
        internal void ShowRowMenu(Control control, Point point, GridHitInfo hit)
        {
            var menu = new GridViewMenu(this);
            var e = new GridMenuEventArgs(GridMenuType.Row, menu, hit);
            ShowGridMenu?.Invoke(this, e);
            if (e.Menu != null && e.Menu.Items.Count > 0) e.Menu.ShowPopup(control, point);
        }

        #endregion

        /// <summary>Щелчок по заголовку: сортировка по столбцу (с Ctrl — добавочная), повторный — в обратную сторону.</summary>
        internal void SortByHeader(GridColumn column, bool add)
        {
            var allowed = column.OptionsColumn.AllowSort == DefaultBoolean.True
                || column.OptionsColumn.AllowSort == DefaultBoolean.Default && OptionsCustomization.AllowSort;
            if (!allowed) return;
            var order = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            if (column.GroupIndex >= 0 || add)
            {
                column.SortOrder = order;
                return;
            }
            SortInfo.BeginUpdate();
            try
            {
                SortInfo.ClearSorting();
                SortInfo.Add(new GridColumnSortInfo(column, order));
            }
            finally
            {
                SortInfo.EndUpdate();
            }
        }

        /// <summary>Переключает значение логической ячейки (флажок), если её можно править.</summary>
        internal void ToggleCell(int rowHandle, GridColumn column)
        {
            if (!CanEditCell(rowHandle, column) || !RaiseShowingEditor()) return;
            var value = GetRowCellValue(rowHandle, column);
            SetRowCellValue(rowHandle, column, !(value is bool && (bool)value));
        }

        /// <summary>Столбец показывается флажком: логический тип или редактор-флажок.</summary>
        internal bool IsCheckColumn(GridColumn column)
        {
            var type = GetColumnType(column);
            return column.ColumnEdit is RepositoryItemCheckEdit || type == typeof(bool) || type == typeof(bool?);
        }
    }

    public class GridViewAppearances
    {
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
    }

    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowSort { get; set; } = true;
    }

    public class GridOptionsDetail
    {
        public bool AllowZoomDetail { get; set; } = true;
        public bool EnableMasterViewMode { get; set; } = true;
        public bool ShowDetailTabs { get; set; } = true;
    }

    public class GridOptionsHint
    {
        public bool ShowCellHints { get; set; } = true;
        public bool ShowColumnHeaderHints { get; set; } = true;
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
    }

    public class GridOptionsNavigation
    {
        public bool AutoFocusNewRow { get; set; }
        public bool AutoMoveRowFocus { get; set; } = true;
        public bool EnterMoveNextColumn { get; set; }
    }

    public class GridOptionsPrint
    {
        public bool ExpandAllGroups { get; set; }
        public bool PrintFooter { get; set; } = true;
        public bool PrintHorzLines { get; set; } = true;
        public bool PrintVertLines { get; set; } = true;
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool MultiSelect { get; set; }
        public bool UseIndicatorForSelection { get; set; } = true;
    }

    public class GridOptionsView
    {
        public bool ColumnAutoWidth { get; set; } = true;
        public bool EnableAppearanceOddRow { get; set; }
        public GroupDrawMode GroupDrawMode { get; set; }
        public GroupFooterShowMode GroupFooterShowMode { get; set; }
        public NewItemRowPosition NewItemRowPosition { get; set; }
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowDetailButtons { get; set; } = true;
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowGroupedColumns { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
    }

    public enum DrawFocusRectStyle
    {
        CellFocus,
        RowFocus,
        None
    }

    public enum GroupDrawMode
    {
        Default,
        Standard,
        Office2003
    }

    public enum GroupFooterShowMode
    {
        Hidden,
        VisibleIfExpanded,
        VisibleAlways
    }

    public enum NewItemRowPosition
    {
        None,
        Top,
        Bottom
    }

    public enum RowVisibleState
    {
        Hidden,
        Visible,
        Partially
    }

    public enum GridMenuType
    {
        Row,
        Column,
        Group,
        Summary,
        User
    }

    public class GridMenuEventArgs : EventArgs
    {
        internal GridMenuEventArgs(GridMenuType menuType, DXPopupMenu menu, GridHitInfo hitInfo)
        {
            MenuType = menuType;
            Menu = menu;
            HitInfo = hitInfo;
        }

        public DXPopupMenu Menu { get; set; }
        public GridMenuType MenuType { get; private set; }
        internal GridHitInfo HitInfo { get; private set; }
    }

    public delegate void GridMenuEventHandler(object sender, GridMenuEventArgs e);

    public class RowCellStyleEventArgs : EventArgs
    {
        internal RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            Appearance = appearance;
        }

        public AppearanceObject Appearance { get; private set; }
        public GridColumn Column { get; private set; }
        public int RowHandle { get; private set; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class ColumnHeaderCustomDrawEventArgs : CustomDrawEventArgs
    {
        internal ColumnHeaderCustomDrawEventArgs(Graphics graphics, Rectangle bounds, AppearanceObject appearance, GridColumn column,
            GridColumnInfoArgs info, ObjectPainter painter)
            : base(graphics, bounds, appearance)
        {
            Column = column;
            Info = info;
            Painter = painter;
        }

        public GridColumn Column { get; private set; }
        public GridColumnInfoArgs Info { get; private set; }
        public ObjectPainter Painter { get; private set; }
    }

    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

    /// <summary>Рисует заголовок столбца (фон, рамка, текст) и вложенные элементы (значок сортировки).</summary>
    internal sealed class GridHeaderPainter : ObjectPainter
    {
        public override void DrawObject(ObjectInfoArgs e)
        {
            var info = e as GridColumnInfoArgs;
            var g = e.Graphics;
            if (info == null || g == null) return;
            var r = info.Bounds;
            g.FillRectangle(SystemBrushes.Control, r);
            ControlPaint.DrawBorder3D(g, r, Border3DStyle.Etched);
            TextRenderer.DrawText(g, info.Caption, Control.DefaultFont, new Rectangle(r.X + 4, r.Y, r.Width - 20, r.Height),
                SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            base.DrawObject(e);
        }
    }
}
