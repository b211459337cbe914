// Stand-in for DevExpress XtraGrid (not served): what lies under a point of a grid view (hit info), and the cell and
// indent info its printing uses.
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest
    {
        None,
        Row,
        RowIndicator,
        Column,
        ColumnEdge,
        EmptyRow
    }

    /// <summary>Что под точкой: строка (и ячейка), заголовок столбца или его край.</summary>
    public class GridHitInfo
    {
        public GridHitInfo()
        {
            RowHandle = GridControl.InvalidRowHandle;
        }

        public GridColumn Column { get; internal set; }
        public GridHitTest HitTest { get; internal set; }
        public bool InColumnPanel { get; internal set; }
        public bool InRow { get; internal set; }
        public bool InRowCell { get; internal set; }
        public bool IsValid { get; internal set; }
        public int RowHandle { get; internal set; }
    }

    /// <summary>Ячейка строки при печати: столбец и редактор, которым печатается значение.</summary>
    public class GridCellInfo
    {
        internal GridCellInfo(GridColumn column, RepositoryItem editor)
        {
            Column = column;
            Editor = editor;
        }

        public GridColumn Column { get; private set; }
        public RepositoryItem Editor { get; set; }
    }

    public class GridViewInfo
    {
        internal GridViewInfo()
        {
        }

        /// <summary>Отступ уровня группы.</summary>
        public int LevelIndent => 16;
    }
}
