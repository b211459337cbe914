// Stand-in for DevExpress XtraGrid (not served): view registrators (which kind of view a grid creates by name), the
// grid's row menu and drag positions.
using System.Collections;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Registrator
{
    /// <summary>Создаёт представление своего вида для грида.</summary>
    public class BaseInfoRegistrator
    {
        public virtual string ViewName => "BaseView";

        public virtual BaseView CreateView(GridControl grid)
        {
            return null;
        }
    }

    public class GridInfoRegistrator : BaseInfoRegistrator
    {
        public override string ViewName => "GridView";

        public override BaseView CreateView(GridControl grid)
        {
            return new GridView { GridControl = grid };
        }
    }

    public class BandedGridInfoRegistrator : GridInfoRegistrator
    {
        public override string ViewName => "BandedGridView";

        public override BaseView CreateView(GridControl grid)
        {
            return new BandedGridView { GridControl = grid };
        }
    }

    public class InfoCollection : CollectionBase
    {
        public void Add(BaseInfoRegistrator info)
        {
            List.Add(info);
        }
    }
}

namespace DevExpress.XtraGrid.Menu
{
    /// <summary>Контекстное меню строки представления.</summary>
    public class GridViewMenu : DevExpress.Utils.Menu.DXPopupMenu
    {
        internal GridViewMenu(GridView view)
        {
            View = view;
        }

        internal GridView View { get; private set; }
    }
}

namespace DevExpress.XtraGrid.Dragging
{
    /// <summary>Куда бросают перетаскиваемый столбец: индекс места (меньше нуля — за пределы заголовков).</summary>
    public class PositionInfo
    {
        internal PositionInfo(int index)
        {
            Index = index;
            Valid = true;
        }

        public int Index { get; private set; }

        public bool Valid { get; set; }
    }
}
