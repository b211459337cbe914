/*
 * Extends the DevExpress GridControl with saved column layouts, a field chooser, a placeholder
 * caption for an empty grid, clipboard shortcuts and menu items, a right-click menu built on
 * demand, and helpers that apply currency or amount formats to columns and summaries. The
 * constructor hooks control-level events unless in design mode. EndInit then calls
 * UpdateSettingsNew, which styles and hooks every GridView that exists at that moment, so views
 * added later get only the drag-drop hook. Layout helpers are created through
 * LayoutSaveHelperBuilder only when its Factory is set, and UpdateSettings snapshots each view's
 * layout into oldLayouts first. The field chooser's default-layout action later reloads that
 * snapshot.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.Currency;
using Brarovo.Framework.Properties;
using Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGridClipboard;
using Brarovo.Windows.Forms.Helper;
using Brarovo.Windows.Forms.Utility;
using JetBrains.Annotations;

#endregion

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid
{
    /// <summary>
    /// Signature of the RowDoubleClicked event; rowHandle is the handle that CalcHitInfo reported
    /// for the double-clicked data row.
    /// </summary>
    public delegate void RowDoubleClicked(object sender, int rowHandle);

    /// <summary>
    /// Контроллы для работы с грид (привязка вьюх, свойства под Ресто)
    /// </summary>
    public class BrarovoGrid : DevExpress.XtraGrid.GridControl
    {
        /// <summary>
        /// Matches a lowercase 'n' followed by one or more digits anywhere in a summary format.
        /// SetCurrencySummary and SetGroupCurrencySummary replace every match with the unit format,
        /// e.g. "Sum={0:n2}" with "c2" becomes "Sum={0:c2}".
        /// </summary>
        private readonly Regex summaryFormatRegex = new Regex(@"n{1}\d+", RegexOptions.Compiled);

        public const string EXTENDED = "extended";

        /// <summary> Шрифт надписи по умолчанию </summary>
        private static readonly Font EMPTY_GRID_FONT = new Font("Verdana", 30);

        /// <summary>
        /// One strip is shared by every right-click: view_MouseDown clears its Items and rebuilds
        /// them before each Show, and contextMenuItems is created with this strip as its owner.
        /// </summary>
        protected readonly ContextMenuStrip menu = new ContextMenuStrip() { Name = "contextMenu" };

        /// <summary>
        /// Хелпер для работы с мультиколонковой сортировкой
        /// </summary>
        private MultiColumnSortHelper sortHelper;

        /// <summary>
        /// Cached delegate for ActiveEditor_MouseDown, so view_ShownEditor and view_HiddenEditor
        /// add and remove the same instance on an editor's MouseDown.
        /// </summary>
        private readonly MouseEventHandler CompletionClicked;

        /// <summary>
        /// Cached delegate for BrarovoGrid_QueryCloseUp; it is attached when a click opens a
        /// completion popup, and the handler detaches it after its first call.
        /// </summary>
        private readonly CancelEventHandler CompletionCloseCancel;

        /// <summary>
        /// Cached delegate for the empty-grid caption; RefreshView adds it to every view while the
        /// main view has no rows and removes it once rows exist.
        /// </summary>
        private readonly CustomDrawEventHandler drawEmptyGrid;
        
        /// <summary>
        /// Layout XML per view, captured by UpdateSettings before a layout helper is created.
        /// chooser_DefaultLayoutClicked reloads the main view's entry; a repeated UpdateSettings
        /// call overwrites the entry for the same view.
        /// </summary>
        private readonly Dictionary<BaseView, string> oldLayouts = new Dictionary<BaseView, string>();

        /// <summary>
        /// Created in CreateMainView unless assigned earlier through the Clipboard property;
        /// BrarovoGrid_FocusedViewChanged keeps its GridView pointed at MainView.
        /// </summary>
        private BrarovoGridClipboard.BrarovoGridClipboard clipboard;
        // Работающий шрифт надписи в гриде, когда она пустая
        private Font emptyGridLabelFont = EMPTY_GRID_FONT;
        /// <summary>
        /// Null until a creation path runs with UseFieldChooser set; each such path replaces the
        /// previous instance.
        /// </summary>
        private FieldChooser chooser;
        /// <summary>
        /// Read at drag time by gridView_DragObjectOver, so changing it takes effect on the next
        /// drag.
        /// </summary>
        private bool columnsRemovingAvailable = true;
        /// <summary>
        /// Caller-supplied items that are appended after the built-in entries every time the
        /// context menu is rebuilt.
        /// </summary>
        protected System.Windows.Forms.ToolStripItemCollection contextMenuItems;
        /// <summary>
        /// Initial caption text comes from resources; view_CustomDrawEmptyForeground reads the
        /// field on every draw.
        /// </summary>
        private string emptyGridLabel = Resources.BrarovoGridEmpty;
        /// <summary>
        /// Set when the mouse is pressed on a completion editor whose popup is already open; the
        /// next QueryCloseUp consumes it and resets it.
        /// </summary>
        private bool isCompletionClicked;
        /// <summary>
        /// Handed to LayoutSaveHelperBuilder when a helper is created; a helper that already exists
        /// is not updated when this changes.
        /// </summary>
        private DefaultLayoutCallback layoutCallBack;
        /// <summary>
        /// Null until CreateLayoutHelper, UpdateSettings or CreateFieldChooser creates it. While it
        /// is null, LoadLayoutFromFile and SaveLayoutToFile do nothing, and SavedLayoutExists
        /// returns false.
        /// </summary>
        private BaseLayoutSaveHelper layoutHelper;
        /// <summary>
        /// Only read when a layout helper is created, where it is passed to the builder.
        /// </summary>
        private bool restoreLayout = true;
        /// <summary>
        /// The setter copies this value into a helper only if that helper already exists; the
        /// helper-creation calls in this class do not pass it.
        /// </summary>
        private bool saveLayout = true;
        /// <summary>
        /// Adds an "Add" entry to every context menu, whether or not the click hit a row.
        /// </summary>
        private bool showAddMenuItem;
        /// <summary>
        /// Master switch: while false, view_MouseDown builds no menu even if items or other flags
        /// are set.
        /// </summary>
        private bool showContextMenu;
        /// <summary>
        /// Adds "Delete" only when the right-click hits a data row.
        /// </summary>
        private bool showDeleteMenuItem;
        /// <summary>
        /// Adds "Edit" only when the right-click hits a data row.
        /// </summary>
        private bool showEditMenuItem;
        /// <summary>
        /// Read by every field-chooser creation path and by IsUsedFieldChooserInColumnPanel, so it
        /// should be set before EndInit or before those calls.
        /// </summary>
        private bool useFieldChooser;
        /// <summary>
        /// Only read in UpdateSettingsNew during EndInit; changing it afterwards creates no sort
        /// helper.
        /// </summary>
        private bool useMultyColumnSortHelper;
        /// <summary>
        /// Gates both the Ctrl/Shift keyboard shortcuts in BrarovoGrid_KeyDown and the
        /// Copy/Cut/Paste menu entries.
        /// </summary>
        private bool showClipboardMenu;
        /// <summary>
        /// Only consulted when CreateMainView creates the clipboard, so changing it later does not
        /// affect an existing clipboard.
        /// </summary>
        private ClipboardMode clipboardMode;
        /// <summary>
        /// When false, SaveGraphicalState and ClearGraphicalState return at once, and no snapshot
        /// is ever drawn.
        /// </summary>
        private bool cacheVisualStateDuringUpdate;
        /// <summary>
        /// Snapshot of the whole control; while it is non-null, OnPaint draws it over the normally
        /// painted grid.
        /// </summary>
        private Bitmap graphicalState;
        /// <summary> Сервисный метод для обеспечения совместимости с предыдущим поведением </summary>
        private DefaultMenuItemsFactory menuItemsFactory = new DefaultMenuItemsFactory();

        /// <summary>
        /// Конструктор
        /// </summary>
        public BrarovoGrid()
        {
            //выполняем инициализацию
            InitializeComponent();

            //событий на дизайнера не вешаемся
            if (DesignMode) 
                return;

            // Both subscriptions end in UpdateView, so a GridView reaches the column-drop check
            // whether it arrives by registration or through the view repository.
            ViewRegistered += BrarovoGrid_ViewRegistered;
            ViewRepository.Changed += ViewRepository_Changed;
            KeyDown += BrarovoGrid_KeyDown;

            // The handlers are stored once so that the exact same delegate instances can be
            // detached later.
            CompletionClicked = ActiveEditor_MouseDown;
            CompletionCloseCancel = BrarovoGrid_QueryCloseUp;

            drawEmptyGrid = view_CustomDrawEmptyForeground;
            // Keeps the clipboard operating on whichever view is currently the main view.
            FocusedViewChanged += BrarovoGrid_FocusedViewChanged;
        }

        /// <summary>
        /// When true, SaveGraphicalState captures a bitmap of the control, and OnPaint keeps
        /// drawing that image until ClearGraphicalState drops it.
        /// </summary>
        [DefaultValue(false), Description("Сохранять визуальаное состояние контрола для отрисовки в OnPaint."), Category("Brarovo properties")]
        public bool CacheVisualStateDuringUpdate
        {
            get { return cacheVisualStateDuringUpdate; }
            set { cacheVisualStateDuringUpdate = value; }
        }

        /// <summary>
        /// Режим Copy-Paste для Грида
        /// </summary>
        [DefaultValue(ClipboardMode.Row), Description("Режим Copy-Paste для Грида."), Browsable(true), Category("Brarovo properties")]
        public ClipboardMode ClipboardMode
        {
            // Only consulted when CreateMainView creates a new clipboard, where Cell installs the
            // cell former and loader.
            get { return clipboardMode; }
            set { clipboardMode = value; }
        }
        /// <summary>
        /// Собственно свойство, включающее режим сохнранения в файл, \ загрузки из файла.
        /// Установите данное свойство до того, как будет отображаться содержимое таблицы, иначе загрузка никогда не выполнится!
        /// </summary>
        [DefaultValue(true), Category("Brarovo properties")]
        public bool SaveLayout
        {
            get { return saveLayout; }
            set
            {
                saveLayout = value;
                // A helper created after this setter runs does not receive the value from here.
                if (layoutHelper != null)
                    layoutHelper.IsSaveLayout = value;
            }
        }

        /// <summary>
        /// Собственно свойство, включающее режим своей налички полей
        /// </summary>
        [DefaultValue(false), Category("Brarovo properties")]
        public bool UseFieldChooser
        {
            get { return useFieldChooser; }
            set { useFieldChooser = value; }
        }

        /// <summary>
        /// Собственно свойство, включающее режим мультиколонкой сортировки в гриде
        /// </summary> 
        [Category("Brarovo properties")]
        public bool UseMultyColumnSortHelper
        {
            // Read only in UpdateSettingsNew, which runs from EndInit.
            get { return useMultyColumnSortHelper; }
            set { useMultyColumnSortHelper = value; }
        }

        /// <summary>
        /// A clipboard assigned before the main view is created is kept and retargeted to MainView
        /// instead of being replaced, and ClipboardMode is not applied to it.
        /// </summary>
        [Browsable(false)]
        public BrarovoGridClipboard.BrarovoGridClipboard Clipboard
        {
            get { return clipboard; }
            set
            {
                // Only stores the object; BrarovoGrid_FocusedViewChanged or CreateMainView later
                // point it at the current view.
                clipboard = value;
            }
        }

        [Category("Brarovo properties")]
        public bool ShowClipboardMenu
        {
            get { return showClipboardMenu; }
            set { showClipboardMenu = value; }
        }

        /// <summary>
        /// Внешний обработчик сохранения/загрузки Layout`а
        /// </summary>
        [Category("Brarovo properties"), DefaultValue(null)]
        public DefaultLayoutCallback LayoutCallBack
        {
            // Only passed to LayoutSaveHelperBuilder when a helper is created.
            get { return layoutCallBack; }
            set { layoutCallBack = value; }
        }

        /// <summary>
        /// Восстанавливать грид при создании
        /// </summary>
        [Category("Brarovo properties"), Browsable(false)]
        public bool RestoreLayout
        {
            // Only consulted when a layout helper is created.
            get { return restoreLayout; }
            set { restoreLayout = value; }
        }

        /// <summary>
        /// Определяет можно ли удалять колонки из таблицы перетаскиванием
        /// </summary>
        [Category("Brarovo properties"), Browsable(true), Description("Определяет можно ли удалять колонки таблицы их перетаскиванием.")]
        public bool ColumnsRemovingAvailable
        {
            get { return columnsRemovingAvailable; }
            set { columnsRemovingAvailable = value; }
        }

        /// <summary>
        /// Текст надписи, когда таблица пустая
        /// </summary>
        [Localizable(true)]
        public string EmptyGridLabel
        {
            // The value is read on every empty-grid draw, so a change shows on the next repaint.
            get
            {
                return emptyGridLabel;
            }
            set
            {
                emptyGridLabel = value;
            }
        }

        [Browsable(false)]
        public FieldChooser Chooser
        {
            // Exposes the field chooser from the most recent creation path, or null if none has
            // run.
            get { return chooser; }
        }

        /// <summary>
        /// Показывает или скрывает пункт меню "Редактировать".
        /// Так же отображает пункт и обработчик контекстного меню в разметке.
        /// Работает только с методами BrarovoGrid.CreateLayoutHelper() или BrarovoGrid.UpdateSettings()
        /// </summary>
        [Category("Brarovo properties")]
        public bool ShowEditMenuItem
        {
            get { return showEditMenuItem; }
            set { showEditMenuItem = value; }
        }

        /// <summary>
        /// Показывает или скрывает пункт меню "Добавить".
        /// Так же отображает пункт и обработчик контекстного меню в разметке.
        /// Работает только с методами BrarovoGrid.CreateLayoutHelper() или BrarovoGrid.UpdateSettings()
        /// </summary>
        [Category("Brarovo properties")]
        public bool ShowAddMenuItem
        {
            get { return showAddMenuItem; }
            set { showAddMenuItem = value; }
        }

        /// <summary>
        /// Показывает или скрывает пункт меню "Удалить".
        /// Так же отображает пункт и обработчик контекстного меню в разметке.
        /// Работает только с методами BrarovoGrid.CreateLayoutHelper() или BrarovoGrid.UpdateSettings()
        /// </summary>
        [Category("Brarovo properties")]
        public bool ShowDeleteMenuItem
        {
            get { return showDeleteMenuItem; }
            set { showDeleteMenuItem = value; }
        }

        /// <summary>
        /// Показывает или скрывает контекстное меню.
        /// </summary>
        [Category("Brarovo properties")]
        public bool ShowContextMenu
        {
            // Checked first in view_MouseDown together with the item flags and the count of custom
            // items.
            get { return showContextMenu; }
            set { showContextMenu = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Brarovo properties"), MergableProperty(false)]
        public System.Windows.Forms.ToolStripItemCollection ContextMenuItems
        {
            // Always non-null, because InitializeComponent creates it before the design-mode check
            // in the constructor.
            get { return contextMenuItems; }
        }

        /// <summary>
        /// Шрифт надписи в гриде, когда грид пустой
        /// </summary>
        [Localizable(true), Description("Шрифт надписи в гриде, когда грид пустой."), Category("Brarovo properties")]
        public Font EmptyGridLabelFont
        {
            // Starts as the shared static Verdana 30 font and is used only to measure and draw the
            // empty-grid caption.
            get { return emptyGridLabelFont; }
            set { emptyGridLabelFont = value; }
        }
        
        /// <summary>
        /// Используется для добавления элементов в ContextMenu грида
        /// </summary>
        [Browsable(false)]
        public DefaultMenuItemsFactory MenuItemsFactory
        {
            get
            {
                return menuItemsFactory;
            }
            set
            {
                // A null assignment is ignored, so menuItemsFactory is never null when
                // view_MouseDown uses it.
                if (value != null)
                {
                    menuItemsFactory = value;
                }
            }
        }

      
        public override InfoCollection AvailableViews
        {
            get
            {
                // Adds registrators for the custom banded and plain views to the base collection
                // on each read, which makes those view types available to the grid.
                InfoCollection c = base.AvailableViews;
                c.Add(new BrarovoBandedGridViewRegistrator());
                c.Add(new BrarovoGridInfoRegistrator());
                return c;
            }
        }

        /// <summary>
        /// Raised with a row handle and an ActionType by the Add, Edit and Delete menu entries, and
        /// with EDIT on every Enter key press.
        /// </summary>
        public event ContextActionDelegate ContextAction;
        /// <summary>
        /// Raised on Enter before the EDIT action. A handler may change RowHandle and Column, and
        /// may set Stop or Handled in the args.
        /// </summary>
        public event GoToNextCell OnGoToNextCell;
        /// <summary>
        /// Raised right after the menu is cleared and before any built-in entry is added, so items
        /// added by handlers appear at the top.
        /// </summary>
        public event ContexMenuShowedDelegate OnPopulateContextMenu;
        /// <summary>
        /// Raised after every entry is in place and just before the strip is shown, so handlers can
        /// still edit the final item list.
        /// </summary>
        public event ContexMenuShowedDelegate OnShowContextMenu;
        /// <summary>
        /// Raised before the menu is touched; setting Cancel aborts the right-click, and the
        /// previous items stay in the strip.
        /// </summary>
        public event CancelEventHandler OnShowingContextMenu;
        public event RowDoubleClicked RowDoubleClicked;

        /// <summary>
        /// Выбран пункт восстановления Layout`а по умолчанию
        /// </summary>
        public event EventHandler DefaultLayoutClicked;

        /// <summary>
        /// Получить правильное имя для дефолтного Layout`а если Parent не задан
        /// </summary>
        private string GetDefaultLayoutName()
        {
            // Without a Parent the name is empty, so every grid without a parent, and every grid
            // on the same parent, gets the same default name.
            return Parent == null ? string.Empty : Parent.Name;
        }

        /// <summary>
        /// Создает главную (выбранную на данный момент) вьюху
        /// </summary>
        protected override void CreateMainView()
        {
            // The base call creates the view first, so MainView exists when the clipboard is bound
            // to it.
            base.CreateMainView();

            if (clipboard == null)//если мы устанавливаем clipboard через свойство, мы должны как-то обработать данную ситуацию
            {
                // MainView must be a GridView, plain or banded, at this point; the cast throws for
                // any other view type.
                clipboard = new BrarovoGridClipboard.BrarovoGridClipboard((GridView)MainView);
                // Row mode keeps the clipboard's own former and loader; only Cell mode replaces
                // them.
                if (clipboardMode == ClipboardMode.Cell)
                {
                    clipboard.CilpboardDataFormer = new BrarovoGridClipboardDataCellFormer();    
                    clipboard.ClipboardDataLoader = new BrarovoGridClipboardDataCellLoader();
                }
            }
            else
                clipboard.GridView = (GridView)MainView;

           
        }

        /// <summary>
        /// Runs only when a factory is registered, no layout helper exists yet and the field
        /// chooser is enabled, so the helper passed to the chooser is always null here.
        /// </summary>
        public void InitFieldChooser()
        {
            if (LayoutSaveHelperBuilder.Factory != null)
            {
                if (layoutHelper == null && useFieldChooser)
                {
                    chooser = new FieldChooser(this, null);
                    chooser.SetLayoutSaveHelper(layoutHelper, chooser_DefaultLayoutClicked);
                }
            }
        }

        public override void RefreshDataSource()
        {
            // The placeholder refresh is skipped without a main view, because RefreshView reads
            // MainView.RowCount.
            base.RefreshDataSource();
            if (MainView == null)
                return;
            RefreshView();
        }

        /// <summary>
        /// Установить надпись для группировки колонок
        /// </summary>
        /// <param name="text">Призначная часть надписи</param>
        /// <param name="view">Вьюха</param>
        private static void SetGroupPanelText(string text, GridView view)
        {
            CheckInitilization();
            // Starts from empty, so that when grouping is not allowed only the prefix text
            // remains.
            view.GroupPanelText = string.Empty;
            if (view.OptionsCustomization.AllowGroup)
            {
                // Collects the captions of columns whose AllowGroup is explicitly True and whose
                // caption is not empty, and passes them to Join with ", ".
                view.GroupPanelText =
                    view.Columns.Where(c => c.OptionsColumn.AllowGroup == DefaultBoolean.True && c.Caption != string.Empty)
                        .Select(c => c.Caption)
                        .Join(", ");
                if (view.GroupPanelText != string.Empty)
                {
                    view.GroupPanelText = string.Format(@"({0})", view.GroupPanelText);
                }
            }
            // A space is inserted only when the prefix is non-empty and does not already end with
            // one. For example, "Group by" plus "(Date)" gives "Group by (Date)", and with no
            // groupable columns the result is "Group by ".
            view.GroupPanelText = text + (string.IsNullOrEmpty(text) || text.EndsWith(" ") ? string.Empty : " ") + view.GroupPanelText;
        }

        /// <summary>
        /// Создаем свою наличку полей.
        /// </summary>
        public void CreateFieldChooser()
        {
            // Uses the parent's name as the layout key; see GetDefaultLayoutName for the case
            // without a parent.
            string name = GetDefaultLayoutName();
            CreateFieldChooser(name);
        }
        /// <summary>
        /// Создаем свою наличку полей.
        /// </summary>
        public void CreateFieldChooser(string uniqueLayoutName)
        {
            // Unlike CreateLayoutHelper and UpdateSettings, this path does not check
            // LayoutSaveHelperBuilder.Factory, and it keeps an existing helper instead of
            // replacing it.
            if (useFieldChooser)
            {
                if (layoutHelper == null)
                    layoutHelper = LayoutSaveHelperBuilder.CreateLayoutSaveHelper(this, layoutCallBack, restoreLayout, uniqueLayoutName);
                // Each call builds a new chooser and subscribes the default-layout handler on it.
                chooser = new FieldChooser(this, layoutHelper);
                chooser.DefaultLayoutClicked += chooser_DefaultLayoutClicked;
            }
        }

        /// <summary>
        /// Включает возможность использования layout;
        /// в контексном меню включает нужные пункты, в гриде включает нужный функционал
        /// </summary>
        public void UpdateSettings()
        {
            // A null name makes the overload below fall back to the parent's name.
            UpdateSettings(null);
        }

        /// <summary>
        /// Инициализация LayoutHelper`a
        /// </summary>
        public void CreateLayoutHelper(string layoutName = null)
        {
            // Without a registered factory nothing is created, so the file load and save methods
            // stay no-ops.
            if (LayoutSaveHelperBuilder.Factory != null)
            {
                // Replaces any earlier helper. Unlike UpdateSettings, this path takes no layout
                // snapshot, so the default-layout action can restore only views that
                // UpdateSettings captured earlier.
                layoutHelper = LayoutSaveHelperBuilder.CreateLayoutSaveHelper(this, layoutCallBack, restoreLayout, layoutName ?? GetDefaultLayoutName());
                if (useFieldChooser)
                {
                    chooser = new FieldChooser(this, null);
                    chooser.SetLayoutSaveHelper(layoutHelper, chooser_DefaultLayoutClicked);
                }
            }
        }

        /// <summary>
        /// Does nothing until a layout helper has been created.
        /// </summary>
        public void LoadLayoutFromFile()
        {
            if (layoutHelper != null)
            {
                layoutHelper.LoadLayout();
            }
        }

        /// <summary>
        /// Does nothing until a layout helper has been created.
        /// </summary>
        public void SaveLayoutToFile()
        {
            if (layoutHelper != null)
            {
                layoutHelper.SaveLayout();
            }
        }

        /// <summary>
        /// Returns false both when no helper exists and when the helper reports no saved layout.
        /// </summary>
        public bool SavedLayoutExists()
        {
            return layoutHelper != null && layoutHelper.SavedLayoutExists();
        }

        /// <summary>
        /// Включает возможность использования layout;
        /// в контексном меню включает нужные пункты, в гриде включает нужный функционал
        /// </summary>
        public void UpdateSettings(string uniqueLayoutName)
        {
            using (this.WithoutLayout())
            {
                // The snapshots are taken before the helper exists, and
                // chooser_DefaultLayoutClicked reloads them to return a view to exactly this
                // state.
                foreach (var view in ViewCollection.OfType<GridView>().Where(view => view != null))
                    oldLayouts[view] = SaveLayoutToString(view);

                if (LayoutSaveHelperBuilder.Factory != null)
                {
                    // Replaces any previous helper; a null name falls back to the parent's name.
                    layoutHelper = LayoutSaveHelperBuilder.CreateLayoutSaveHelper(this, layoutCallBack, restoreLayout, uniqueLayoutName ?? GetDefaultLayoutName());

                    if (useFieldChooser)
                    {
                        chooser = new FieldChooser(this, null);
                        chooser.SetLayoutSaveHelper(layoutHelper, chooser_DefaultLayoutClicked);
                    }
                }
            }
        }

        /// <summary>
        /// Проверка на то, что значения всех ячеек в определенной колонке равны нулю
        /// </summary>
        /// <param name="column">определенная колонка</param>
        /// <returns></returns>
        public bool IsAllCellsEqZero(GridColumn column)
        {
            // Only the main view is inspected; any other view type returns false.
            var gridView = MainView as GridView;
            if (gridView == null) return false;
            // Walks data-source rows rather than visible rows, so filtered-out rows and rows in
            // collapsed groups count too. Values that do not parse as double, such as null or
            // text, are skipped, so an empty grid or a column without numbers returns true. For
            // example, 0, null and "abc" give true, while 0 and 1.5 give false.
            for (int i = 0; i < gridView.DataController.ListSourceRowCount; i++)
            {
                var resultValue = gridView.DataController.Helper.GetRowValue(i, column.ColumnHandle);
                double val;
                if (!double.TryParse(Convert.ToString(resultValue), out val)) continue;
                if (val != 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Получить первую нулевую строку строку в таблице
        /// </summary>
        /// <param name="column">Колонка для поиска</param>
        /// <param name="notNullColumn">Колонка, на пустоту которой проверяется строка</param>
        /// <returns>HandleRow первой нулевой строки.</returns>
        public int GetFirstZeroRow(GridColumn column, GridColumn notNullColumn)
        {
            // Walks rows in view order and returns the first handle whose value parses to exactly
            // zero, or -1 if there is none or the main view is not a GridView.
            var gridView = MainView as GridView;
            if (gridView != null)
            {
                for (int i = 0; i < gridView.RowCount; i++)
                {
                    // With a notNullColumn given, rows whose value in that column is null are
                    // skipped. For example, if the first zero in column sits in a row whose
                    // notNullColumn is empty, the next zero row is returned instead.
                    if (notNullColumn != null && gridView.GetRowCellValue(gridView.GetRowHandle(i), notNullColumn) == null) continue;
                    double val;
                    if (double.TryParse(Convert.ToString(gridView.GetRowCellValue(gridView.GetRowHandle(i), column)), out val) && val == 0)
                    {
                        return gridView.GetRowHandle(i);
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Runs after the designer has applied all properties, so UpdateSettingsNew sees the final
        /// flag values; views created after this point are not styled.
        /// </summary>
        public override void EndInit()
        {
            base.EndInit();
            UpdateSettingsNew();
        }

        /// <summary>
        /// The cached bitmap is copied over the freshly painted area, clipped to the invalid
        /// rectangle, so while a snapshot exists the user sees the frozen image instead of the live
        /// grid.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Очень хотелось, конечно, сюда pdn.ready вставить, но ведь еще один случай есть, когда грид прячется. 
            // Скажем, карта столов грузится, и там невидимый грид со всеми столами, и идет анимация.
            if (MainView != null && graphicalState != null)
                e.Graphics.DrawImage(graphicalState, e.ClipRectangle, e.ClipRectangle, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// When there is no view the base implementation throws NullReferenceException; the key is
        /// then reported as not an input key.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            try
            {
                return base.IsInputKey(keyData);
            }
            catch (NullReferenceException)
            {
                // потому что реализация IsInputKey лезет в View, а под нулем его нет.
                return false;
            }
        }

        /// <summary>
        /// Captures the current look of the control into a bitmap of its size, which OnPaint draws
        /// until ClearGraphicalState runs.
        /// </summary>
        internal void SaveGraphicalState()
        {
            if (!cacheVisualStateDuringUpdate) return;
            graphicalState = new Bitmap(Width, Height);
            DrawToBitmap(graphicalState, ClientRectangle);
        }

        internal void ClearGraphicalState()
        {
            if (!cacheVisualStateDuringUpdate) return;
            // Dropping the snapshot lets the next paint show the live grid again.
            graphicalState = null;
        }

        /// <summary>
        /// The collection is owned by the shared menu strip and starts empty, which is why
        /// ContextMenuItems and view_MouseDown never see null.
        /// </summary>
        private void InitializeComponent()
        {
            contextMenuItems = new System.Windows.Forms.ToolStripItemCollection(menu,
                                                                                new System.Windows.Forms.ToolStripItem[] { });
        }

        /// <summary>
        /// Для вьюх устанавливаются свойства для корректного отображения пустой таблицы: 
        /// если rowCount пустой - заполнить строку цветом, чтобы таблица выглядела заполненной 
        /// </summary>
        private void RefreshView()
        {
            // The decision is made from the main view's row count alone but is applied to every
            // view in ViewCollection, and each view must be a GridView for the foreach cast to
            // succeed.
            if (MainView.RowCount == 0)
            {
                foreach (GridView view in ViewCollection)
                {
                    // The grey background together with the drawn caption makes an empty grid read
                    // as a message area.
                    view.Appearance.Empty.BackColor = Color.FromArgb(230, 230, 230);
                    // Each call with zero rows adds the handler to every view again.
                    view.CustomDrawEmptyForeground += drawEmptyGrid;
                }
            }
            else
            {
                foreach (GridView view in ViewCollection)
                {
                    view.Appearance.Empty.BackColor = Color.White;
                    // Removing a delegate that is not attached does nothing, so this branch is
                    // fine even for views that never showed the caption.
                    view.CustomDrawEmptyForeground -= drawEmptyGrid;
                }
            }
        }

        /// <summary>
        /// Обновить вид вьюхи gridView. Это выключение перемещения колонок и добавления их на нижнюю панельку.
        /// </summary>
        private void UpdateView(GridView gridView)
        {
            // Only hooks DragObjectOver; whether a column may be dropped off the header is decided
            // in gridView_DragObjectOver.
            gridView.DragObjectOver += gridView_DragObjectOver;
        }

        private static void CheckInitilization()
        {

        }

        /// <summary>
        /// Загрузка layout`а
        /// </summary>
        /// <param name="xml">сохраненный xml</param>
        /// <param name="gridView">
        /// вьюха, в которую загружается layout
        /// </param>
        private static void LoadLayout(string xml, BaseView gridView)
        {
            // The text is written with the StreamWriter's default encoding, then flushed and
            // rewound before the view reads it. Without the Flush, part of the XML could still sit
            // in the writer's buffer; without the Seek, the view would read from the end of the
            // stream.
            using (var mem = new MemoryStream())
            {
                using (var sw = new StreamWriter(mem))
                {
                    sw.Write(xml);
                    sw.Flush();
                    mem.Flush();
                    mem.Seek(0, SeekOrigin.Begin);
                    gridView.RestoreLayoutFromStream(mem);
                }
            }
        }


        /// <summary>
        /// Сохраняем layout. (нужно для созданияС своей наличкой полей)
        /// </summary>
        /// <param name="gridView">
        /// Вьюха, у которой сохраняем
        /// </param>
        /// <returns>
        /// Сохраненный xml
        /// </returns>
        private static string SaveLayoutToString(BaseView gridView)
        {
            // The stream is rewound after saving so the reader starts at the beginning; the reader
            // reads nothing before ReadToEnd, so setting Position after constructing it still
            // works.
            using (var mem = new MemoryStream())
            {
                gridView.SaveLayoutToStream(mem);
                using (var sw = new StreamReader(mem))
                {
                    mem.Position = 0;
                    return sw.ReadToEnd();
                }
            }
        }


        /// <summary>
        /// Включает возможность использования layout;
        /// в контексном меню включает нужные пункты, в гриде включает нужный функционал
        /// </summary>
        private void UpdateSettingsNew()
        {
            // Covers only the GridView instances present at EndInit; banded views are included,
            // because BandedGridView derives from GridView.
            foreach (var view in
                from object view2 in ViewCollection
                let view = view2 as GridView
                where view != null
                select view)
            {

                // These two hooks let the grid intercept mouse clicks on completion editors while
                // they are open.
                view.ShownEditor += view_ShownEditor;
                view.HiddenEditor += view_HiddenEditor;

                // Rebuilds the group-panel caption from the designer text and the currently
                // groupable columns.
                UpdateGroupPanelText(view);

                // Стили для строк и ячеек
                //Выделение сроки, чтобы при просмотре отчета, если грид не в фокусе, цвет выделения был картонный и не светлозеленый
                view.Appearance.FocusedRow.BackColor = Color.LightSteelBlue;
                // The same steel-blue and black colours are used for focused, selected and
                // unfocused-selection rows, so a selection looks the same whether or not the grid
                // has focus.
                view.Appearance.FocusedRow.ForeColor = Color.Black;
                view.Appearance.FocusedCell.BackColor = Color.LightSteelBlue;
                view.Appearance.FocusedCell.ForeColor = Color.Black;
                view.Appearance.HideSelectionRow.BackColor = Color.LightSteelBlue;
                view.Appearance.HideSelectionRow.ForeColor = Color.Black;
                view.Appearance.SelectedRow.BackColor = Color.LightSteelBlue;
                view.Appearance.SelectedRow.ForeColor = Color.Black;
                // Odd rows and the horizontal grid lines share one light grey, which makes the
                // lines blend into the striping.
                view.OptionsView.EnableAppearanceOddRow = true;
                view.Appearance.OddRow.BackColor = Color.FromArgb(245, 245, 245);
                view.Appearance.HorzLine.BackColor = Color.FromArgb(245, 245, 245);
                view.Appearance.HorzLine.ForeColor = Color.FromArgb(245, 245, 245);
                view.Appearance.HorzLine.Options.UseBackColor = true;
                view.Appearance.HorzLine.Options.UseForeColor = true;

                // Убрали все всплывающие окошки
                view.OptionsMenu.EnableColumnMenu = false;
                // With the column, footer and group-panel menus disabled, the only right-click
                // menu left is the one built in view_MouseDown.
                view.OptionsMenu.EnableFooterMenu = false;
                view.OptionsMenu.EnableGroupPanelMenu = false;

                // Выставили обработчик события (показ контекстного меню)
                view.DoubleClick += view_DoubleClick;
                // The menu handler is attached to MouseUp, so the context menu opens when the
                // button is released.
                view.MouseUp += view_MouseDown;

                // Сделали, чтоб бэкграунд нЕдоступных ячеек, но заполненных был другим
                view.RowCellStyle += view_RowCellStyle;
            }
            // This chooser has no layout helper; CreateLayoutHelper or UpdateSettings later
            // replace it with one that has a helper.
            if (useFieldChooser)
            {
                chooser = new FieldChooser(this, null);
            }

            if (useMultyColumnSortHelper)
            {
                sortHelper = new MultiColumnSortHelper(this);
                // Called right after construction so the helper can take its sorting state from
                // the current layout.
                sortHelper.LayoutRestored();
            }
        }

        public static void UpdateGroupPanelText(GridView view)
        {
            // Everything from the first '(' onward is treated as the previously generated column
            // list and dropped before rebuilding. For example, "Group by (Date)" becomes "Group by
            // " and then "Group by (Date, Waiter)"; a caption that itself contains '(' is cut at
            // that point.
            SetGroupPanelText(view.GroupPanelText.IndexOf('(') < 0 ? view.GroupPanelText : view.GroupPanelText.Substring(0, view.GroupPanelText.IndexOf('(')), view);
        }

        /// <summary>
        /// A null sorts before any value. Two values that both parse as Int32 compare numerically,
        /// two that both parse as DateTime compare as dates, and anything else compares as ordinal
        /// strings. For example, "9" vs "10" gives -1 numerically, while "9" vs "abc" falls back to
        /// ordinal; an exception during comparison yields -1.
        /// </summary>
        public static int CompareValues(object val1, object val2)
        {
            int result;
            try
            {
                if (val1 == null && val2 == null) return 0;
                if (val1 == null) return -1;
                if (val2 == null) return 1;
                var str1 = val1.ToString();
                var str2 = val2.ToString();
                int int1, int2;
                DateTime date1, date2;
                if (Int32.TryParse(str1, out int1) && (Int32.TryParse(str2, out int2)))
                {
                    result = int1.CompareTo(int2);
                }
                else if (DateTime.TryParse(str1, out date1) && DateTime.TryParse(str2, out date2))
                {
                    result = date1.CompareTo(date2);
                }
                else
                {
                    result = String.Compare(str1, str2, StringComparison.Ordinal);
                }
            }
            catch (Exception)
            {
                result = -1;
            }
            return result;
        }

        public void SetAmountFormat([NotNull] GridBand band, string amountFormat)
        {
            // Only GridColumn members of the band are formatted, and each goes through the numeric
            // check below.
            foreach (var column in band.Columns.OfType<GridColumn>())
            {
                SetAmountFormat(column, amountFormat);
            }
        }

        public void SetAmountFormat([NotNull] GridColumn column, string amountFormat)
        {
            // Columns whose display format is not numeric keep their format.
            if (column.DisplayFormat.FormatType != FormatType.Numeric)
                return;

            SetColumnFormat(column, amountFormat);
        }

        /// <summary>
        /// Both the band caption and every column caption and tooltip may hold "{0}", which is
        /// replaced with mainUnit; text without a placeholder is unchanged.
        /// </summary>
        public void SetDefaultCurrencyCaption([NotNull] GridBand band, string mainUnit, string currencyFormat)
        {
            // "{0}" в заголовке тоже имеет смысл менять - может пригодиться, например, для "Объем ({0})"
            band.Caption = string.Format(band.Caption, mainUnit);
            foreach (var column in band.Columns.OfType<GridColumn>())
            {
                SetCurrencyCaption(column, mainUnit, currencyFormat);
            }
        }

        public void SetCurrencyCaption([NotNull] GridColumn column, string mainUnit, string currencyFormat)
        {
            // The caption is updated for every column, but the numeric format below is applied
            // only to numeric columns.
            column.Caption = string.Format(column.Caption, mainUnit);
            // An empty tooltip is left alone rather than formatted.
            if (!String.IsNullOrEmpty(column.ToolTip))
            {
                column.ToolTip = string.Format(column.ToolTip, mainUnit);
            }

            if (column.DisplayFormat.FormatType != FormatType.Numeric)
                return;

            SetColumnFormat(column, currencyFormat);
        }

        /// <summary>
        /// Applies one format string in three places: the display format, the numeric edit mask
        /// (used as display format) of a text editor, and the column and group summaries. For
        /// example, "c2" makes the cells, the editor and "{0:n2}" summaries all use c2.
        /// </summary>
        private void SetColumnFormat([NotNull] GridColumn column, string unitFormat)
        {
            column.DisplayFormat.FormatType = FormatType.Numeric;
            column.DisplayFormat.FormatString = unitFormat;

            var edit = column.ColumnEdit as RepositoryItemTextEdit;
            if (edit != null)
            {
                edit.Mask.UseMaskAsDisplayFormat = true;
                edit.Mask.MaskType = MaskType.Numeric;
                edit.Mask.EditMask = unitFormat;
            }

            SetCurrencySummary(column, unitFormat);
            SetGroupCurrencySummary(column, unitFormat);
        }

        public void SetDefaultCurrencyCaption([NotNull] GridBand band)
        {
            if (band == null)
                return;

            // The currency name and format come from CurrencyHelper, and a null band is ignored.
            var mainUnit = CurrencyHelper.GuiCurrencyName;
            var currencyFormat = CurrencyHelper.GetFormat();

            // "{0}" в заголовке тоже имеет смысл менять - может пригодиться, например, для "Объем ({0})"
            band.Caption = string.Format(band.Caption, mainUnit);
            foreach (var column in band.Columns.OfType<GridColumn>())
            {
                SetCurrencyCaption(column, mainUnit, currencyFormat);
            }
        }

        public void SetDefaultCurrencyCaption(string fieldName)
        {
            // The column is looked up by field name in the main view only; when it is missing, or
            // the main view is not a GridView, nothing happens.
            var gridView = MainView as GridView;
            if (gridView != null)
            {
                if (gridView.Columns.Count > 0)
                {
                    if (gridView.Columns.ColumnByFieldName(fieldName) != null)
                    {
                        var column = gridView.Columns[fieldName];
                        var mainUnit = CurrencyHelper.GuiCurrencyName;
                        var currencyFormat = CurrencyHelper.GetFormat();
                        SetCurrencyCaption(column, mainUnit, currencyFormat);
                    }
                }
            }
        }

        public void SetDefaultCurrencyCaption([NotNull] GridColumn column)
        {
            // A null column is ignored even though the parameter is marked NotNull.
            if (column == null) return;
            var mainUnit = CurrencyHelper.GuiCurrencyName;
            var currencyFormat = CurrencyHelper.GetFormat();
            SetCurrencyCaption(column, mainUnit, currencyFormat);
        }

        public void SetCurrencySummary([NotNull] GridColumn column, string unitFormat)
        {
            if (column == null) return;
            var summaryFormat = column.SummaryItem.DisplayFormat;
            // Blank formats are left untouched, so a column without a summary format keeps none;
            // otherwise every "n<digits>" occurrence is replaced.
            if (!summaryFormat.IsNullOrWhiteSpace())
            {
                // "n" в server и "c" в GUI
                column.SummaryItem.DisplayFormat = summaryFormatRegex.Replace(summaryFormat, unitFormat);
            }
        }

        private void SetGroupCurrencySummary([NotNull] GridColumn column, string unitFormat)
        {
            // Every GridView of the control is searched, so group summaries in detail views that
            // share the field name are reformatted too.
            foreach (var gridView in Views.Cast<object>().Select(x => x as GridView).Where(x => x != null))
            {
                if (gridView.GroupSummary.IsEmpty()) continue;
                foreach (var item in gridView.GroupSummary.OfType<GridGroupSummaryItem>())
                {
                    if (item.FieldName != column.FieldName)
                        continue;

                    var summaryFormat = item.DisplayFormat;
                    // Only non-empty group formats are rewritten, using the same n-digits
                    // replacement as the column summary.
                    if (!summaryFormat.IsNullOrEmpty())
                    {
                        // "n" в server и "c" в GUI
                        item.DisplayFormat = summaryFormatRegex.Replace(summaryFormat, unitFormat);
                    }
                }
            }
        }

        /// <summary>
        /// Runs lazily on enumeration. The main view must be a GridView for the cast, and each data
        /// row must be a T, because it is cast directly. Rows are walked in visible order.
        /// Collapsed group rows yield their children only when visibleOnly is false; expanded
        /// groups yield nothing themselves, because their children follow as visible rows.
        /// </summary>
        public IEnumerable<T> GetRows<T>(bool visibleOnly) where T : class
        {
            var view = (GridView)MainView;
            if (view == null)
                yield break;
            for (var i = 0; i < view.RowCount; i++)
            {
                var rowHandle = view.GetVisibleRowHandle(i);
                if (!view.IsValidRowHandle(rowHandle))
                    continue;
                if (view.IsGroupRow(rowHandle))
                {
                    if (!visibleOnly && !view.GetRowExpanded(rowHandle))
                    {
                        foreach (var card in BrarovoGridExtentions.GetChildRowsInGroup<T>(view, rowHandle))
                            yield return card;
                    }
                }
                else
                {
                    var row = view.GetRow(rowHandle);
                    if (row != null)
                        yield return (T)row;
                }
            }
        }

        protected bool IsUsedFieldChooserInColumnPanel(GridHitInfo hi)
        {
            // Lets right-clicks on the column header panel go to the field chooser instead of the
            // context menu.
            return UseFieldChooser && hi.InColumnPanel;
        }

        /// <summary>
        /// Отрисовка надписи в пустом гриде
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_CustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
        {
            e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            var textSize = e.Graphics.MeasureString(emptyGridLabel, emptyGridLabelFont);
            // Centres the text horizontally and places it a third of the way down the control. For
            // example, a 600x300 control and a 200x40 text give left (600-200)/2 = 200 and top
            // (300-40)/3 = 86.
            var left = (int)(((GridView)sender).GridControl.Bounds.Width - textSize.Width) / 2;
            var top = (int)(((GridView)sender).GridControl.Bounds.Height - textSize.Height) / 3;
            e.Graphics.DrawString(emptyGridLabel, emptyGridLabelFont, Brushes.Gray, left, top);
        }

        private void BrarovoGrid_FocusedViewChanged(object sender, ViewFocusEventArgs e)
        {
            //если на форме несколько гридов, и мы переключились на другой грид, то действие перейдет в новый грид
            if (MainView != null && clipboard != null)
                clipboard.GridView = (GridView)MainView;
        }

        private void BrarovoGrid_KeyDown(object sender, KeyEventArgs e)
        {
            var view = MainView as GridView;
            var allowCopy = false;
            var allowPaste = false;
            var allowCut = false;

            // Only the custom view types carry the Allow flags; for a plain GridView all three
            // stay false, so clipboard keys are never handled.
            if (MainView is BrarovoGridView)
            {
                allowCopy = (MainView as BrarovoGridView).AllowCopy;
                allowPaste = (MainView as BrarovoGridView).AllowPaste;
                allowCut = (MainView as BrarovoGridView).AllowCut;
            }
            else if (MainView is BrarovoBandedGridView)
            {
                allowCopy = (MainView as BrarovoBandedGridView).AllowCopy;
                allowPaste = (MainView as BrarovoBandedGridView).AllowPaste;
                allowCut = (MainView as BrarovoBandedGridView).AllowCut;
            }

            if (view == null) return;
            // Ctrl+C or Ctrl+Insert copies only when a column is focused. An empty focused cell
            // returns without marking the key handled.
            if (e.Control && (e.KeyCode == Keys.Insert || e.KeyCode == Keys.C) &&
                view.FocusedColumn != null && showClipboardMenu && allowCopy)
            {
                if (view.GetFocusedRowCellValue(view.FocusedColumn) == null) return;
                if (clipboard == null || MainView == null) return;
                clipboard.CopyToClipboard();
                e.Handled = true;
            }
            else if ((e.Shift && e.KeyCode == Keys.Insert || e.Control && e.KeyCode == Keys.V) && showClipboardMenu && allowPaste)
            {
                if (clipboard == null || MainView == null) return;

                // The open editor is closed first, so the pasted data goes into the grid rather
                // than into the editor.
                MainView.HideEditor();

                clipboard.PasteFromClipBoard();
                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.X && showClipboardMenu && allowCut)
            {
                if (clipboard == null || MainView == null) return;
                clipboard.CutToClipBoard();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Return)
            {
                var handler = OnGoToNextCell;
                if (handler != null)
                {
                    // The args start at the current focus; a handler that changes nothing and does
                    // not set Stop leaves focus where it was, though the selection is still
                    // cleared.
                    var args = new GoToNextCellArgs(view.FocusedRowHandle, view.FocusedColumn, false, false);
                    handler(this, args);
                    if (!args.Stop)
                    {
                        view.ClearSelection();
                        view.FocusedColumn = args.Column;
                        view.FocusedRowHandle = args.RowHandle;
                    }
                    e.Handled = args.Handled;
                }
                // EDIT is raised on every Enter, whether or not OnGoToNextCell moved the focus,
                // using the focused row handle after any move.
                var contextAction = ContextAction;
                if (contextAction != null)
                {
                    contextAction.Invoke(this, new ContextMenuActionArgs(view.FocusedRowHandle, ActionType.EDIT));
                }
            }
            else //дополнительная обработка кнопок "Влево" и "Вправо", для обхода краев левого и правого столбца (видимых столбцов)
            {
                if (view.FocusedColumn != null)
                {
                    //крайний левый столбец
                    if (e.KeyCode == Keys.Left)
                    {
                        // The loop runs from the end and overwrites, so leftest ends as the
                        // VisibleIndex of the first visible, focusable column in Columns order, or
                        // 0 if none qualifies.
                        var leftest = 0;
                        for (var i = view.Columns.Count - 1; i >= 0; i--)
                            if (view.Columns[i].OptionsColumn.AllowFocus && view.Columns[i].Visible)
                                leftest = view.Columns[i].VisibleIndex;

                        if (view.FocusedColumn.VisibleIndex == leftest)
                            e.Handled = true;
                    }
                    //крайний правый столбец
                    else if (e.KeyCode == Keys.Right)
                    {
                        // Takes the largest VisibleIndex among visible, focusable columns,
                        // starting from 0; Right is marked handled when focus is already there.
                        var rightnest = 0;

                        for (var i = 0; i < view.Columns.Count; i++)
                            if (view.Columns[i].OptionsColumn.AllowFocus && view.Columns[i].Visible)
                                if (view.Columns[i].VisibleIndex > rightnest)
                                    rightnest = view.Columns[i].VisibleIndex;

                        if (view.FocusedColumn.VisibleIndex == rightnest)
                            e.Handled = true;
                    }
                }
            }
        }

        private void ViewRepository_Changed(object sender, System.ComponentModel.CollectionChangeEventArgs e)
        {
            // Only added GridViews are handled; removals and other view types are ignored.
            if (e.Action == System.ComponentModel.CollectionChangeAction.Add)
            {
                if (e.Element is GridView)
                {
                    var v = e.Element as GridView;
                    UpdateView(v);
                }
            }
        }

        /// <summary>
        /// Проверка инициализации определеенной вьюхи.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BrarovoGrid_ViewRegistered(object sender, ViewOperationEventArgs e)
        {
            var view = e.View as GridView;
            if (view == null)
            {
                return;
            }
            // Non-GridView registrations are ignored; grid views get the drag-drop check.
            UpdateView(view);
        }

        private void gridView_DragObjectOver(object sender, DragObjectOverEventArgs e)
        {
            CheckInitilization();
            // A column or band dragged to a negative drop index is rejected while
            // ColumnsRemovingAvailable is false.
            if ((e.DragObject is GridColumn || e.DragObject is GridBand) && e.DropInfo.Index < 0 && !columnsRemovingAvailable)
            {
                e.DropInfo.Valid = false;
            }
        }

        private void view_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            var gridView = MainView as GridView;

            // Rows selected in the main view keep their selection colours; styling follows
            // MainView rather than the sender.
            if (gridView != null && !gridView.IsRowSelected(e.RowHandle))
            {
                //Если для каких-то ячеек нужно сделать доступность, то указаные анализируем. А если м.б. напрашивается insert, то цветом выделяем, что нормальными сдесь будут изменения для всех, кроме недоступных.
                //Проверяем, если есть хоть одна колонка, которой можно сделать edit, то доступные станут белые, а недоступные расфуфыренными.
                //При этом для Numeric меняем выравнивание на Far, а для DateTime - на Center.
                var isSomeCanEdit = false;
                // Recomputed for every cell: true if at least one visible column allows editing.
                foreach (var gridColumn in from object column in gridView.Columns where column is GridColumn select column as GridColumn)
                {
                    if (gridColumn.Visible && gridColumn.OptionsColumn.AllowEdit)
                        isSomeCanEdit = true;
                }
                // Read-only cells are shaded only when the grid has some editable column, so a
                // fully read-only grid keeps its normal colours. Numeric values are right-aligned
                // and dates centred.
                if (!e.Column.OptionsColumn.AllowEdit)
                {
                    if (isSomeCanEdit)
                    {
                        e.Appearance.BackColor = Color.WhiteSmoke;
                        switch (e.Column.DisplayFormat.FormatType)
                        {
                            case FormatType.Numeric:
                                e.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
                                break;
                            case FormatType.DateTime:
                                e.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
                                break;
                        }
                    }
                }
            }

            var brarovoView = gridView as BrarovoGridView;
            if (brarovoView != null)
            {
                // Called for every cell of a custom main view, including selected rows, so
                // subscribers can override the styling above.
                brarovoView.RaiseAfterRowCellStyle(e);
            }
        }

        private void view_MouseDown(object sender, MouseEventArgs e)
        {
            var view = MainView as GridView;
            GridHitInfo hi = view.CalcHitInfo(e.Location);
            // Clicks in the column panel are left to the field chooser when it is enabled.
            if (IsUsedFieldChooserInColumnPanel(hi))
                return;

            // Requires the right button, the master switch, a GridView, and at least one built-in
            // flag or custom item to show.
            if (e.Button == MouseButtons.Right && showContextMenu && view != null &&
                (showDeleteMenuItem || showEditMenuItem || ShowClipboardMenu ||
                 showAddMenuItem || (contextMenuItems != null && contextMenuItems.Count > 0)))
            {
                var gridMenuEventHandler = OnShowingContextMenu;
                if (gridMenuEventHandler != null)
                {
                    var cancelEventArgs = new CancelEventArgs();
                    gridMenuEventHandler(this, cancelEventArgs);
                    if (cancelEventArgs.Cancel)
                        return;
                }

                // Clearing happens before OnPopulateContextMenu, so items added by those handlers
                // come first.
                menu.Items.Clear();

                RaisePopulateContextMenu(e);

                //Copy Cut Paste
                if (ShowClipboardMenu && hi.InRow && Clipboard != null)
                {
                    // The clipboard entries appear only for the custom view types; the true
                    // defaults are overwritten by the view's flags.
                    if (MainView is BrarovoGridView || MainView is BrarovoBandedGridView)
                    {
                        bool allowCopy = true;
                        bool allowPaste = true;
                        bool allowCut = true;

                        if (MainView is BrarovoGridView)
                        {
                            allowCopy = (MainView as BrarovoGridView).AllowCopy;
                            allowPaste = (MainView as BrarovoGridView).AllowPaste;
                            allowCut = (MainView as BrarovoGridView).AllowCut;
                        }
                        else if (MainView is BrarovoBandedGridView)
                        {
                            allowCopy = (MainView as BrarovoBandedGridView).AllowCopy;
                            allowPaste = (MainView as BrarovoBandedGridView).AllowPaste;
                            allowCut = (MainView as BrarovoBandedGridView).AllowCut;
                        }

                        if (allowCopy)
                        {
                            var copy = menuItemsFactory.CreateCopyItem();
                            // The lambda reads the Clipboard property at click time, so it acts on
                            // the clipboard current then.
                            copy.Click += (param0, param1) =>
                            {
                                Clipboard.CopyToClipboard();
                            };
                            menu.Items.Add(copy);
                        }                        

                        if (allowCut)
                        {
                            var cut = menuItemsFactory.CreateCutItem();
                            cut.Click += (param0, param1) =>
                            {
                                Clipboard.CutToClipBoard();
                            };
                            menu.Items.Add(cut);
                        }

                        if (allowPaste)
                        {
                            var paste = menuItemsFactory.CreatePasteItem();
                            paste.Click += (param0, param1) =>
                            {
                                Clipboard.PasteFromClipBoard();
                            };
                            menu.Items.Add(paste);
                        }
                    }
                }
                //end of Copy Cut Paste

                if (showAddMenuItem)
                {
                    // A separator is added only when clipboard or populated items precede the Add
                    // entry.
                    if (menu.Items.Count > 0)
                        menu.Items.Add("-");
                    // The hit row handle is captured here and passed even when the click was on
                    // empty space, where it is negative.
                    var add = menuItemsFactory.CreateAddItem();
                    add.Click += (param0, param1) =>
                    {
                        var handler = ContextAction;
                        if (handler != null)
                        {
                            handler(this, new ContextMenuActionArgs(hi.RowHandle, ActionType.ADD));
                        }
                    };
                    menu.Items.Add(add);
                }

                // Edit and Delete are offered only over a real data row: a non-negative handle
                // that maps to a data-source row, which excludes group rows.
                if (hi.RowHandle >= 0 && view.GetDataSourceRowIndex(hi.RowHandle) >= 0)
                {
                    // When Add is shown, no separator is put between it and Edit or Delete.
                    if (!showAddMenuItem && menu.Items.Count > 0 && (showEditMenuItem || showDeleteMenuItem))
                        menu.Items.Add("-");

                    if (showEditMenuItem)
                    {
                        var edit = menuItemsFactory.CreateEditItem();
                        edit.Click += (param0, param1) =>
                        {
                            var handler = ContextAction;
                            if (handler != null)
                            {
                                handler(this, new ContextMenuActionArgs(hi.RowHandle, ActionType.EDIT));
                            }
                        };
                        menu.Items.Add(edit);
                    }
                    if (showDeleteMenuItem)
                    {
                        var remove = menuItemsFactory.CreateDeleteItem();
                        remove.Click += (param0, param1) =>
                        {
                            var handler = ContextAction;
                            if (handler != null)
                            {
                                handler(this, new ContextMenuActionArgs(hi.RowHandle, ActionType.REMOVE));
                            }
                        };
                        menu.Items.Add(remove);
                    }

                    // The separator before custom items is added only over a data row; elsewhere
                    // custom items follow the previous entries directly.
                    if (menu.Items.Count > 0 && contextMenuItems.Count > 0)
                        menu.Items.Add("-");
                }

                // Custom items are appended last, after the built-in entries.
                foreach (ToolStripItem item in contextMenuItems)
                    menu.Items.Add(item);

                var showHandler = OnShowContextMenu;
                if (showHandler != null)
                    showHandler(this, e, menu.Items);

                // The menu opens at the mouse position, relative to the control.
                menu.Show(this, e.Location);
            }
        }

        protected void RaisePopulateContextMenu(MouseEventArgs e)
        {
            // Protected so derived grids can insert items at the same point in the build order.
            if (OnPopulateContextMenu != null)
                OnPopulateContextMenu(this, e, menu.Items);
        }

        /// <summary>
        /// Обработка Double Click на грид
        /// </summary>
        private void view_DoubleClick(object sender, EventArgs e)
        {
            if (!(MainView is GridView view))
                return;
            // DoubleClick supplies no coordinates, so the hit test uses the current cursor
            // position converted to client coordinates.
            var hi = view.CalcHitInfo(PointToClient(Cursor.Position));
            // Fires only for a cell of a data row, so double-clicks on headers, group rows or
            // empty space are ignored.
            if (hi.InRowCell && RowDoubleClicked != null && hi.RowHandle >= 0 && view.GetDataSourceRowIndex(hi.RowHandle) >= 0)
            {
                RowDoubleClicked(this, hi.RowHandle);
            }
        }

        private void chooser_DefaultLayoutClicked(object sender, EventArgs e)
        {
            // Subscribers are notified before the layout is reset.
            if (DefaultLayoutClicked != null)
            {
                DefaultLayoutClicked(sender, e);
            }
            var cur = MainView;
            // With no snapshot for the current main view, the reset and the save are skipped.
            if (cur == null || !oldLayouts.ContainsKey(cur)) return;
            LoadLayout(oldLayouts[cur], cur);
            // The restored layout is saved right away, so it also replaces the stored layout.
            layoutHelper.SaveLayout();
        }

        private void view_HiddenEditor(object sender, EventArgs e)
        {
            CheckInitilization();
            // Detaches for any GridView, while view_ShownEditor attaches only for BrarovoGridView
            // senders.
            if (sender is GridView view && view.ActiveEditor is IBrarovoCompletion)
                ((Control)view.ActiveEditor).MouseDown -= CompletionClicked;
        }

        private void view_ShownEditor(object sender, EventArgs e)
        {
            CheckInitilization();
            // Only completion editors in the custom view get the click hook.
            if (sender is BrarovoGridView view && view.ActiveEditor is IBrarovoCompletion)
                ((Control)view.ActiveEditor).MouseDown += CompletionClicked;
        }

        /// <summary>
        /// Обработка нажатия мышью на editor
        /// </summary>
        private void ActiveEditor_MouseDown(object sender, MouseEventArgs e)
        {
            CheckInitilization();
            if (sender is IBrarovoCompletion)
            {
                // A click on a closed popup, with a non-arrow cursor, opens the popup and arms the
                // one-shot close handler. A click while the popup is open sets the flag, so the
                // close that follows is cancelled.
                if (!(sender as IBrarovoCompletion).IsPopupOpen)
                {
                    if (Cursor.Current != Cursors.Arrow)
                    {
                        (sender as IBrarovoCompletion).ShowPopup();
                        (sender as IBrarovoCompletion).QueryCloseUp += CompletionCloseCancel;
                    }
                }
                else
                {
                    isCompletionClicked = true;
                }
            }
        }

        private void BrarovoGrid_QueryCloseUp(object sender, CancelEventArgs e)
        {
            CheckInitilization();
            // Cancels this one close request if the editor was clicked, then resets the flag and
            // detaches, so each hook handles exactly one close query.
            e.Cancel = isCompletionClicked;
            isCompletionClicked = false;
            ((IBrarovoCompletion)sender).QueryCloseUp -= CompletionCloseCancel;
        }
    }
}
