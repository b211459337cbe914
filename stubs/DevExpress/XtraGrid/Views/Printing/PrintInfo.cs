// Stand-in for DevExpress XtraGrid (not served): printing of a grid view — column header, rows (group rows, cells as
// bricks of their editors), group footers and the footer of column summaries, written to a plain text file.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid.Views.Printing
{
    /// <summary>
    /// The grid view is printed here to a plain text file through PrintToFile, not through a
    /// DevExpress printing system. Displayed columns are laid out left to right by their widths,
    /// and the rows follow in order: the band and column headers, then data and group rows, then
    /// footers for the groups that close on each data row, then the column summary footer.
    /// </summary>
    public class PrintInfoArgs
    {
        internal PrintInfoArgs(BaseView view)
        {
            View = view;
        }

        internal BaseView View { get; private set; }
    }

    public class BaseViewPrintInfo
    {
        public BaseViewPrintInfo(PrintInfoArgs args)
        {
            Args = args;
        }

        internal PrintInfoArgs Args { get; private set; }
    }

    /// <summary>Именованные стили кирпичей ("HeaderPanel", "Row", "GroupFooter", "FooterPanel").</summary>
    public class BrickCache
    {
        private readonly Dictionary<string, BrickStyle> styles = new Dictionary<string, BrickStyle>();

        public BrickStyle this[string name]
        {
            get
            {
                BrickStyle style;
                if (!styles.TryGetValue(name, out style)) styles[name] = style = new BrickStyle { Sides = BorderSide.All };
                return style;
            }
        }
    }

    /// <summary>Место столбца на печатной строке.</summary>
    public class PrintColumnInfo
    {
        internal PrintColumnInfo(GridColumn column, Rectangle bounds)
        {
            Column = column;
            Bounds = bounds;
            RowCount = 1;
        }

        public Rectangle Bounds { get; private set; }
        public GridColumn Column { get; private set; }
        public int RowCount { get; private set; }
        public int RowIndex { get; private set; }
    }

    public class GridViewPrintInfo : BaseViewPrintInfo
    {
        private const int RowHeight = 20;
        // читаются наследниками продукта через отражение
        private int groupFooterHeight = RowHeight;
        private int footerPanelHeight = RowHeight;
        protected int fMaxRowWidth;
        private readonly List<PrintColumnInfo> columns = new List<PrintColumnInfo>();
        private readonly BrickCache bricks = new BrickCache();
        private readonly GridViewInfo viewInfo = new GridViewInfo();
        private BrickGraphics graph = new BrickGraphics();

        public GridViewPrintInfo(PrintInfoArgs args)
            : base(args)
        {
        }

        public GridView View => Args.View as GridView;

        protected List<PrintColumnInfo> Columns { get { return columns; } }
        protected BrickCache Bricks { get { return bricks; } }
        protected IBrickGraphics Graph { get { return graph; } }
        protected int Indent { get { return 0; } }
        protected int RowLineCount { get { return 1; } }
        protected bool UsePanelBrickDisableDrawing { get; set; }
        protected GridViewInfo ViewViewInfo { get { return viewInfo; } }
        protected int Y { get; set; }

        protected void SetDefaultBrickStyle(IBrickGraphics graph, BrickStyle style)
        {
            graph.DefaultBrickStyle = style;
        }

        /// <summary>Кирпич вида <paramref name="typeName"/> ("PanelBrick" — панель для вложенных) на месте <paramref name="rect"/>.</summary>
        protected IVisualBrick DrawBrick(IBrickGraphics graph, string typeName, RectangleF rect)
        {
            VisualBrick brick = typeName == "PanelBrick" ? new PanelBrick() : typeName == "TextBrick" ? new TextBrick() : new VisualBrick();
            return Place(graph, brick, rect);
        }

        protected ITextBrick DrawTextBrick(IBrickGraphics graph, string text, RectangleF rect)
        {
            return (ITextBrick)Place(graph, new TextBrick { Text = text, TextValue = text }, rect);
        }

        /// <summary>Кладёт кирпич на поверхность; пока кирпичи собирают в панель — только оформляет его.</summary>
        private VisualBrick Place(IBrickGraphics target, VisualBrick brick, RectangleF rect)
        {
            var g = target as BrickGraphics;
            if (g != null && !UsePanelBrickDisableDrawing) return g.DrawBrick(brick, rect);
            brick.Rect = rect;
            brick.Style = target.DefaultBrickStyle;
            return brick;
        }

        /// <summary>Ячейка печатается кирпичом своего редактора.</summary>
        protected virtual void PrintRowCell(int rowHandle, GridCellInfo cell, Rectangle r)
        {
            var editor = cell.Editor ?? new RepositoryItemTextEdit();
            var info = new PrintCellHelperInfo(View.GetRowCellValue(rowHandle, cell.Column), View.GetRowCellDisplayText(rowHandle, cell.Column));
            var brick = editor.GetBrick(info) as VisualBrick ?? new TextBrick { Text = View.GetRowCellDisplayText(rowHandle, cell.Column) };
            graph.DrawBrick(brick, r);
        }

        /// <summary>Подвалы <paramref name="footerCount"/> групп, закрывшихся на строке <paramref name="rowHandle"/>.</summary>
        protected virtual void PrintRowFooterCore(int rowHandle, int level, int footerCount)
        {
            for (var i = 0; i < footerCount; i++)
            {
                SetDefaultBrickStyle(graph, bricks["GroupFooter"]);
                foreach (var column in columns)
                {
                    if (!View.IsShowRowFooterCell(rowHandle, column.Column)) continue;
                    DrawTextBrick(graph, View.GetRowFooterCellText(rowHandle, column.Column),
                        new RectangleF(column.Bounds.X + Indent, Y, column.Bounds.Width, groupFooterHeight));
                }
                Y += groupFooterHeight;
                rowHandle = View.GetParentRowHandle(rowHandle);
            }
        }

        /// <summary>Итоги столбцов под таблицей.</summary>
        public virtual void PrintFooterPanel(IBrickGraphics graph)
        {
            if (!View.OptionsPrint.PrintFooter) return;
            SetDefaultBrickStyle(graph, bricks["FooterPanel"]);
            var printed = false;
            foreach (var column in columns)
            {
                if (column.Column.Summary.ActiveCount == 0) continue;
                var item = column.Column.SummaryItem;
                DrawTextBrick(graph, item.GetDisplayText(item.SummaryValue, false), new RectangleF(column.Bounds.X + Indent, Y, column.Bounds.Width, footerPanelHeight));
                printed = true;
            }
            if (printed) Y += footerPanelHeight;
        }

        /// <summary>Строка над заголовками столбцов (у полосного представления — полосы).</summary>
        internal virtual void PrintBandHeader()
        {
        }

        /// <summary>Печатает представление в файл: строка страницы — строка текста, ячейки через табуляцию.</summary>
        internal void PrintToFile(string path)
        {
            graph = new BrickGraphics();
            columns.Clear();
            Y = 0;
            var x = 0;
            foreach (var column in View.DisplayedColumns)
            {
                columns.Add(new PrintColumnInfo(column, new Rectangle(x, 0, column.Width, RowHeight)));
                x += column.Width;
            }
            fMaxRowWidth = x;
            SetDefaultBrickStyle(graph, bricks["HeaderPanel"]);
            PrintBandHeader();
            foreach (var column in columns) DrawTextBrick(graph, column.Column.GetCaption(), new RectangleF(column.Bounds.X, Y, column.Bounds.Width, RowHeight));
            Y += RowHeight;
            for (var i = 0; i < View.RowCount; i++)
            {
                var handle = View.GetVisibleRowHandle(i);
                SetDefaultBrickStyle(graph, bricks["Row"]);
                if (View.IsGroupRow(handle))
                {
                    var group = View.GetGroup(handle);
                    DrawTextBrick(graph, group.Column.GetCaption() + ": " + View.FormatValue(group.Column, group.Value),
                        new RectangleF(group.Level * viewInfo.LevelIndent, Y, fMaxRowWidth, RowHeight));
                    Y += RowHeight;
                    continue;
                }
                foreach (var column in columns)
                    PrintRowCell(handle, new GridCellInfo(column.Column, column.Column.ColumnEdit), new Rectangle(column.Bounds.X + Indent, Y, column.Bounds.Width, RowHeight));
                Y += RowHeight;
                var closed = 0;
                for (var g = View.GetParentRowHandle(handle); g != GridControl.InvalidRowHandle && View.GetGroup(g).Last == handle; g = View.GetParentRowHandle(g)) closed++;
                if (closed > 0) PrintRowFooterCore(handle, View.GroupColumns.Count - 1, closed);
            }
            PrintFooterPanel(graph);
            graph.WriteText(path);
        }
    }

    public class BandedGridViewPrintInfo : GridViewPrintInfo
    {
        public BandedGridViewPrintInfo(PrintInfoArgs args)
            : base(args)
        {
        }

        /// <summary>Заголовки полос, каждый над своими столбцами.</summary>
        internal override void PrintBandHeader()
        {
            foreach (GridBand band in ((BandedGridView)View).Bands)
            {
                var own = Columns.Where(c => band.Visible && band.Columns.Contains(c.Column as BandedGridColumn)).ToList();
                if (own.Count > 0) DrawTextBrick(Graph, band.Caption, new RectangleF(own[0].Bounds.X, Y, own.Sum(c => c.Bounds.Width), own[0].Bounds.Height));
            }
            Y += Columns.Count > 0 ? Columns[0].Bounds.Height : 0;
        }
    }
}
