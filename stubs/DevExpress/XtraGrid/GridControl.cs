// Stand-in for DevExpress XtraGrid (not served): the grid control. It holds the views and the data source and shows its
// main view through a WinForms DataGridView inside it; it raises its keyboard and mouse events as its own.
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode
    {
        Default,
        Value,
        DisplayText
    }

    public enum FormatConditionEnum
    {
        None,
        Equal,
        NotEqual
    }

    public class GridControl : EditorContainer, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;

        private readonly ViewRepositoryCollection viewCollection;
        private BaseView mainView;
        private BaseView defaultView;
        private object dataSource;
        private int initCount;

        public GridControl()
        {
            // In this stub a WinForms DataGridView docked inside the control paints the rows, and
            // the group panel is a plain label beside it, whereas DevExpress GridControl paints
            // its views itself.
            Display = new GridDisplay(this) { Dock = DockStyle.Fill };
            Controls.Add(Display);
            Controls.Add(Display.GroupPanel);
            viewCollection = new ViewRepositoryCollection(this);
            CreateMainView();
            defaultView = mainView;
        }

        public event ViewFocusEventHandler FocusedViewChanged;

        public event ViewOperationEventHandler ViewRegistered;

        /// <summary>Таблица WinForms, в которой показывается главное представление.</summary>
        internal GridDisplay Display { get; private set; }

        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator { Visible = false };

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public ViewRepository ViewRepository { get; } = new ViewRepository();

        public ViewRepositoryCollection ViewCollection => viewCollection;

        public BaseViewCollection Views => new BaseViewCollection(viewCollection.Cast<BaseView>());

        /// <summary>
        /// Only the table and banded-table kinds are offered in this stub, whereas DevExpress also
        /// lists card, layout and other view kinds here.
        /// </summary>
        public virtual InfoCollection AvailableViews
        {
            get
            {
                var views = new InfoCollection();
                views.Add(new GridInfoRegistrator());
                views.Add(new BandedGridInfoRegistrator());
                return views;
            }
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (ReferenceEquals(dataSource, value))
                {
                    // тот же список ещё раз: представления перечитывают его строки (список мог измениться)
                    foreach (BaseView view in viewCollection) view.RefreshData();
                    return;
                }
                dataSource = value;
                foreach (BaseView view in viewCollection) view.OnDataSourceChanged();
            }
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                if (ReferenceEquals(mainView, value)) return;
                var old = mainView;
                if (value != null && !viewCollection.Contains(value)) viewCollection.Add(value);
                mainView = value;
                if (old != null && ReferenceEquals(old, defaultView))
                {
                    defaultView = null;
                    viewCollection.Remove(old);
                }
                Display.Attach(value as GridView);
                if (value != null) value.OnDataSourceChanged();
                FocusedViewChanged?.Invoke(this, new ViewFocusEventArgs(old, value));
            }
        }

        internal bool IsInitializing => initCount > 0;

        /// <summary>Создаёт главное представление по умолчанию (таблицу).</summary>
        protected virtual void CreateMainView()
        {
            MainView = CreateView("GridView");
        }

        /// <summary>Представление по имени из <see cref="AvailableViews"/>.</summary>
        internal BaseView CreateView(string name)
        {
            var registrator = AvailableViews.Cast<BaseInfoRegistrator>().FirstOrDefault(r => r.ViewName == name);
            return registrator != null ? registrator.CreateView(this) : new GridView { GridControl = this };
        }

        public void BeginInit()
        {
            initCount++;
        }

        public virtual void EndInit()
        {
            if (initCount > 0 && --initCount > 0) return;
            foreach (BaseView view in viewCollection) view.OnDataSourceChanged();
        }

        public void BeginUpdate()
        {
            if (mainView != null) mainView.BeginUpdate();
        }

        public void EndUpdate()
        {
            if (mainView != null) mainView.EndUpdate();
        }

        /// <summary>Перечитывает источник данных во всех представлениях.</summary>
        public virtual void RefreshDataSource()
        {
            foreach (BaseView view in viewCollection) view.RefreshData();
        }

        internal void RaiseViewRegistered(BaseView view)
        {
            ViewRegistered?.Invoke(this, new ViewOperationEventArgs(view));
            ViewRepository.RaiseChanged(new CollectionChangeEventArgs(CollectionChangeAction.Add, view));
        }

        internal void RaiseViewRemoved(BaseView view)
        {
            ViewRepository.RaiseChanged(new CollectionChangeEventArgs(CollectionChangeAction.Remove, view));
        }

        // Клавиатура и мышь вложенной таблицы — события самого грида.
        internal void RaiseKeyDown(KeyEventArgs e) { OnKeyDown(e); }
        internal void RaiseKeyUp(KeyEventArgs e) { OnKeyUp(e); }
        internal void RaiseKeyPress(KeyPressEventArgs e) { OnKeyPress(e); }
        internal void RaiseMouseDown(MouseEventArgs e) { OnMouseDown(e); }
        internal void RaiseMouseUp(MouseEventArgs e) { OnMouseUp(e); }
        internal void RaiseMouseMove(MouseEventArgs e) { OnMouseMove(e); }
        internal void RaiseClick(MouseEventArgs e) { OnClick(e); OnMouseClick(e); }
        internal void RaiseDoubleClick(MouseEventArgs e) { OnDoubleClick(e); OnMouseDoubleClick(e); }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Display.Focus();
        }

        protected override void OnLeave(EventArgs e)
        {
            var view = mainView as ColumnView;
            if (view != null) view.CloseEditor();
            base.OnLeave(e);
        }

        /// <summary>Enter, Tab и Escape в открытом редакторе ячейки закрывают его (с записью значения или без).</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            var view = mainView as ColumnView;
            if (view != null && view.ActiveEditor != null && (keyData == Keys.Enter || keyData == Keys.Escape || keyData == Keys.Tab))
            {
                if (keyData == Keys.Escape) view.HideEditor();
                else view.CloseEditor();
                Display.Focus();
                return true;
            }
            if (view != null && view.ActiveEditor != null && (keyData == Keys.Up || keyData == Keys.Down))
            {
                // стрелки в редакторе ячейки: записать значение и перейти на соседнюю строку
                view.CloseEditor();
                var handle = view.GetVisibleRowHandle(view.GetVisibleIndex(view.FocusedRowHandle) + (keyData == Keys.Up ? -1 : 1));
                if (view.IsValidRowHandle(handle)) view.FocusedRowHandle = handle;
                Display.Focus();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }

    /// <summary>Панель навигации по записям (не показывается).</summary>
    public class ControlNavigator : Control
    {
    }

    public class ViewRepository
    {
        public event CollectionChangeEventHandler Changed;

        internal void RaiseChanged(CollectionChangeEventArgs e)
        {
            Changed?.Invoke(this, e);
        }
    }

    /// <summary>Представления грида; добавленное представление регистрируется в гриде.</summary>
    public class ViewRepositoryCollection : CollectionBase
    {
        private readonly GridControl grid;

        internal ViewRepositoryCollection(GridControl grid)
        {
            this.grid = grid;
        }

        public void AddRange(BaseView[] views)
        {
            foreach (var view in views) Add(view);
        }

        internal void Add(BaseView view)
        {
            if (!List.Contains(view)) List.Add(view);
        }

        internal void Remove(BaseView view)
        {
            List.Remove(view);
        }

        internal bool Contains(BaseView view)
        {
            return List.Contains(view);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            var view = (BaseView)value;
            view.GridControl = grid;
            grid.RaiseViewRegistered(view);
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            grid.RaiseViewRemoved((BaseView)value);
        }
    }

    public class BaseViewCollection : CollectionBase
    {
        internal BaseViewCollection(System.Collections.Generic.IEnumerable<BaseView> views)
        {
            foreach (var view in views) InnerList.Add(view);
        }
    }

    public class ViewFocusEventArgs : EventArgs
    {
        internal ViewFocusEventArgs(BaseView previousView, BaseView view)
        {
            PreviousView = previousView;
            View = view;
        }

        internal BaseView PreviousView { get; private set; }
        internal BaseView View { get; private set; }
    }

    public delegate void ViewFocusEventHandler(object sender, ViewFocusEventArgs e);

    public class ViewOperationEventArgs : EventArgs
    {
        internal ViewOperationEventArgs(BaseView view)
        {
            View = view;
        }

        public BaseView View { get; private set; }
    }

    public delegate void ViewOperationEventHandler(object sender, ViewOperationEventArgs e);
}
