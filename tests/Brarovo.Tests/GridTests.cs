/*
 * Exercises the grid control on a plain list of Dish rows: row and cell clipboard copy, cut and
 * paste, multi-column sorting by header clicks, the right-click menus, focus recovery across a
 * data-source change, and layouts saved per screen key. CreateGrid builds the grid the same way
 * for every test. Tests that click are shown in a real form and drive the inner DataGridView
 * through its protected mouse handlers. Tests that paste entity columns first put a Product into
 * the entity cache, and layout tests point the layout factory at a throw-away folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.Windows.Forms.Controls.BrarovoGrid;
using Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGridClipboard;
using Brarovo.Windows.Forms.Helper;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Xunit;

namespace Brarovo.Tests
{
    /// <summary>
    /// Грид Ресто (016): буфер обмена строк, сортировка по нескольким колонкам, сохранение позиции при перезагрузке,
    /// раскладка по экранам
    /// </summary>
    public class GridTests
    {
        /// <summary>
        /// Row type for the grids; ToString gives "Name Price", the form most assertions compare.
        /// </summary>
        public class Dish
        {
            public string Name { get; set; }
            public decimal Price { get; set; }
            public int Weight { get; set; }
            public Product Product { get; set; }

            public override string ToString()
            {
                return Name + " " + Price;
            }
        }

        private static Dish NewDish(string name, decimal price, Product product = null)
        {
            // Weight is always 300 here, so a pasted row that shows Weight 0 proves that column
            // was skipped.
            return new Dish { Name = name, Price = price, Weight = 300, Product = product };
        }

        /// <summary>
        /// Грид, как его собирает дизайнер экрана: колонки Name, Price, Weight, Product с BoundedDataId, Copy/Cut/Paste разрешены
        /// </summary>
        private static BrarovoGrid CreateGrid(IList rows, bool multiColumnSort = false)
        {
            // BeginInit and EndInit bracket the view and column setup, and the data source is
            // bound only after EndInit, once the columns exist.
            var grid = new BrarovoGrid { Name = "grid", Width = 500, Height = 300 };
            var view = new BrarovoGridView { Name = "view", AllowCopy = true, AllowPaste = true, AllowCut = true };
            ((ISupportInitialize)grid).BeginInit();
            ((ISupportInitialize)view).BeginInit();
            grid.MainView = view;
            grid.ViewCollection.AddRange(new BaseView[] { view });
            grid.ShowClipboardMenu = true;
            grid.UseMultyColumnSortHelper = multiColumnSort;
            foreach (var field in new[] { "Name", "Price", "Weight", "Product" })
            {
                // BoundedDataId is set to the field name for every column, Product included, which
                // the clipboard tests rely on when they paste rows.
                view.Columns.Add(new BrarovoGridColumn { FieldName = field, Caption = field, Name = "col" + field, BoundedDataId = field, Visible = true });
            }
            ((ISupportInitialize)view).EndInit();
            ((ISupportInitialize)grid).EndInit();
            grid.DataSource = rows;
            return grid;
        }

        private static BrarovoGridView View(BrarovoGrid grid)
        {
            return (BrarovoGridView)grid.MainView;
        }

        private static IEnumerable<string> ShownRows(BrarovoGrid grid)
        {
            // GetRows with true returns the rows in the order shown, after sorting, unlike the
            // backing list.
            return grid.GetRows<Dish>(true).Select(d => d.ToString()).ToList();
        }

        /// <summary>
        /// Продукт в кэше сущностей на время действия
        /// </summary>
        private static void WithCachedProduct(Action<Product> action)
        {
            // Each call makes a new product id, so tests never share a cached product.
            var product = new Product(Guid.NewGuid(), "Свёкла", 10m);
            EntityManager.INSTANCE.Apply(new EntityEvent(product, EntityEventType.INSERT));
            try
            {
                action(product);
            }
            finally
            {
                // Removed in finally so the product doesn't stay in the shared entity cache after
                // a failed assertion.
                EntityManager.INSTANCE.Apply(new EntityEvent(product, EntityEventType.DELETE));
            }
        }

        [Fact]
        public void CopiedRowsArePastedBackAsNewRecordsAtTheFocusedRow()
        {
            WithCachedProduct(product =>
            {
                var rows = new List<Dish> { NewDish("Борщ", 250, product), NewDish("Плов", 320), NewDish("Суп", 200, product) };
                using (var grid = CreateGrid(rows))
                {
                    var view = View(grid);
                    ((BrarovoGridColumn)view.Columns["Weight"]).AllowPaste = false;
                    List<int> pasted = null;
                    grid.Clipboard.AfterPasteFromClipBoard += info => pasted = info.DataIndexes;

                    // GetRowHandle takes a data-source index, so focus goes to list item 0
                    // whatever the sort.
                    view.FocusedRowHandle = view.GetRowHandle(0);
                    grid.Clipboard.CopyToClipboard();
                    view.FocusedRowHandle = view.GetRowHandle(2);
                    // Pasting at list item 2 inserts the copy before it, giving Борщ, Плов, Борщ,
                    // Суп, and reports data index 2.
                    grid.Clipboard.PasteFromClipBoard();

                    Assert.Equal(new[] { "Борщ 250", "Плов 320", "Борщ 250", "Суп 200" }, rows.Select(d => d.ToString()));
                    Assert.Equal(new[] { 2 }, pasted);
                    // The pasted row is a new object built from the clipboard rather than the
                    // copied instance, while its Product is the cached entity itself.
                    Assert.NotSame(rows[0], rows[2]);
                    // сущность приходит из кэша, а не копией; колонка без вставки не заполняется
                    Assert.Same(product, rows[2].Product);
                    Assert.Equal(0, rows[2].Weight);
                    Assert.Equal(4, view.RowCount);

                    // строка без продукта считается пустой и не копируется
                    view.FocusedRowHandle = view.GetRowHandle(1);
                    grid.Clipboard.CopyToClipboard();
                    grid.Clipboard.PasteFromClipBoard();
                    Assert.Equal(4, rows.Count);

                    // в отсортированном гриде запись встаёт в список перед записью строки в фокусе
                    view.Columns["Price"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    // List item 3 is Суп 200, and list item 1 is Плов 320; the copy goes into the
                    // list at index 1, before Плов, even though Плов is last on screen.
                    view.FocusedRowHandle = view.GetRowHandle(3);
                    grid.Clipboard.CopyToClipboard();
                    view.FocusedRowHandle = view.GetRowHandle(1);
                    grid.Clipboard.PasteFromClipBoard();
                    Assert.Equal(new[] { "Борщ 250", "Суп 200", "Плов 320", "Борщ 250", "Суп 200" }, rows.Select(d => d.ToString()));
                }
            });
        }

        [Fact]
        public void CutTheLastRecordLeavesAnEmptyOneAndPasteNeedsAGenericList()
        {
            WithCachedProduct(product =>
            {
                var rows = new List<Dish> { NewDish("Плов", 320, product) };
                using (var grid = CreateGrid(rows))
                {
                    var cut = new List<object>();
                    grid.Clipboard.AfterCuttingRecord += info => cut.Add(info.Item);

                    // With no focus set, the cut acts on the single row, and AfterCuttingRecord
                    // gets the removed item.
                    grid.Clipboard.CutToClipBoard();
                    Assert.Equal("Плов 320", cut.Single().ToString());
                    // Cutting the last record keeps one blank Dish in the list rather than leaving
                    // it empty.
                    Assert.Null(rows.Single().Name);

                    // The paste goes in before the focused blank row, so the list becomes the
                    // pasted Плов followed by the blank.
                    grid.Clipboard.PasteFromClipBoard();
                    Assert.Equal(new[] { "Плов", null }, rows.Select(d => d.Name));
                    Assert.Same(product, rows[0].Product);

                    // ToArray copies the list, so the grid now sits on a fixed-size array; the
                    // paste must throw, and the original list keeps its two items.
                    grid.DataSource = rows.ToArray();
                    Assert.Throws<Exception>(() => grid.Clipboard.PasteFromClipBoard());
                    Assert.Equal(2, rows.Count);
                }
            });
        }

        [Fact]
        public void InCellModeTheCopiedCellIsPastedIntoTheFocusedCellOfAListBehindABindingSource()
        {
            var rows = new List<Dish> { NewDish("Плов", 320), NewDish("Щи", 150) };
            using (var grid = CreateGrid(new BindingSource(rows, null)))
            {
                // Так буфер собирает грид в режиме ClipboardMode.Cell (CreateMainView)
                grid.Clipboard.CilpboardDataFormer = new BrarovoGridClipboardDataCellFormer();
                // Cell former and loader put a single cell on the clipboard instead of whole rows.
                grid.Clipboard.ClipboardDataLoader = new BrarovoGridClipboardDataCellLoader();
                var view = View(grid);
                // Only the focused Name cell is copied and pasted, so row 1 keeps its price of 150
                // and takes the name Плов.
                view.FocusedColumn = view.Columns["Name"];
                view.FocusedRowHandle = view.GetRowHandle(0);
                grid.Clipboard.CopyToClipboard();
                view.FocusedRowHandle = view.GetRowHandle(1);
                grid.Clipboard.PasteFromClipBoard();
                Assert.Equal(new[] { "Плов 320", "Плов 150" }, rows.Select(d => d.ToString()));
            }
        }

        [Fact]
        public void HeaderClicksSortByTheClickedColumnKeepingTheEarlierOnes()
        {
            var rows = new List<Dish> { NewDish("Борщ", 200), NewDish("Плов", 320), NewDish("Борщ", 250), NewDish("Суп", 180) };
            var grid = CreateGrid(rows, true);
            using (ShowInForm(grid))
            {
                ClickHeader(grid, "Price");
                // First click sorts by price ascending, the second on the same header flips it to
                // descending.
                Assert.Equal(new[] { "Суп 180", "Борщ 200", "Борщ 250", "Плов 320" }, ShownRows(grid));
                ClickHeader(grid, "Price");
                Assert.Equal(new[] { "Плов 320", "Борщ 250", "Борщ 200", "Суп 180" }, ShownRows(grid));
                // новая колонка сортировки - первая, прежняя (по убыванию) остаётся второй
                ClickHeader(grid, "Name");
                // Name now sorts first and price descending second, so the two Борщ rows come out
                // as 250 then 200.
                Assert.Equal(new[] { "Борщ 250", "Борщ 200", "Плов 320", "Суп 180" }, ShownRows(grid));
            }
        }

        /// <summary>
        /// Щелчок левой кнопкой по заголовку колонки в таблице грида
        /// </summary>
        private static void ClickHeader(BrarovoGrid grid, string fieldName)
        {
            Click(grid, MouseButtons.Left, fieldName, -1);
        }

        /// <summary>
        /// Щелчок кнопкой button по ячейке колонки fieldName в строке row таблицы грида (-1 - заголовок)
        /// </summary>
        private static void Click(BrarovoGrid grid, MouseButtons button, string fieldName, int row)
        {
            // The grid draws its table through an inner DataGridView whose column Tag holds the
            // matching grid column, so the cell is found through that link.
            var display = grid.Controls.OfType<DataGridView>().Single();
            var column = View(grid).Columns[fieldName];
            var index = display.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == column).Index;
            // With row -1 the rectangle is the column header cell.
            var bounds = display.GetCellDisplayRectangle(index, row, false);
            // The event is placed at the centre of the cell so the control's hit test lands inside
            // it.
            var e = new MouseEventArgs(button, 1, bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2, 0);
            foreach (var handler in new[] { "OnMouseDown", "OnMouseUp" })
            {
                // OnMouseDown and OnMouseUp are protected on Control, so they are invoked through
                // reflection to simulate a full click.
                typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(display, new object[] { e });
            }
        }

        /// <summary>
        /// Грид в показанном окне
        /// </summary>
        private static Form ShowInForm(BrarovoGrid grid)
        {
            var form = new Form { Width = 600, Height = 400 };
            grid.Dock = DockStyle.Fill;
            form.Controls.Add(grid);
            form.Show();
            // DoEvents lets the form create handles and lay out the grid before cell rectangles
            // are measured.
            Application.DoEvents();
            // The form is returned for a using block; disposing it also disposes the grid it
            // contains.
            return form;
        }

        [Fact]
        public void TwoRowsCopiedFromTheGridMenuGoToTheClipboardAndArePastedFromIt()
        {
            WithCachedProduct(product =>
            {
                var rows = new List<Dish> { NewDish("Борщ", 250, product), NewDish("Плов", 320, product), NewDish("Суп", 200, product) };
                var grid = CreateGrid(rows);
                grid.ShowContextMenu = true;
                View(grid).OptionsSelection.MultiSelect = true;
                ToolStripItemCollection menu = null;
                // The handler keeps the menu items so the test can click them by name after the
                // right-click.
                grid.OnShowContextMenu += (sender, e, items) => menu = items;
                using (ShowInForm(grid))
                {
                    var display = grid.Controls.OfType<DataGridView>().Single();
                    // Rows 0 and 1 are selected in the inner table, and multi-select on the view
                    // lets both be copied.
                    display.Rows[0].Selected = display.Rows[1].Selected = true;
                    Click(grid, MouseButtons.Right, "Name", 1);
                    menu["COPY"].PerformClick();
                    // The grid stores its XML under the full type name of BrarovoGridXMLClipBoard
                    // as the data format, so the copy is checked on the system clipboard itself.
                    var text = (string)System.Windows.Forms.Clipboard.GetDataObject().GetData(typeof(BrarovoGridXMLClipBoard).FullName);
                    Assert.Contains("Борщ", text);
                    Assert.Contains("Плов", text);

                    Click(grid, MouseButtons.Right, "Name", 2);
                    menu["PASTE"].PerformClick();
                    // Right-clicking row 2 makes it the paste target, so both copies go in before
                    // Суп.
                    Assert.Equal(new[] { "Борщ 250", "Плов 320", "Борщ 250", "Плов 320", "Суп 200" }, ShownRows(grid));
                }
            });
        }

        [Fact]
        public void ColumnHiddenInTheFieldChooserStaysHiddenOnTheNextStart()
        {
            WithLayoutsIn(dir =>
            {
                var rows = new List<Dish> { NewDish("Борщ", 250) };
                var grid = CreateGrid(rows);
                grid.UseFieldChooser = true;
                // The screen key names the saved layout; the slash becomes an underscore in the
                // file name checked below.
                grid.UpdateSettings("Меню/Блюда");
                using (ShowInForm(grid))
                {
                    Click(grid, MouseButtons.Right, "Price", -1);
                    // The chooser's menu is a private field, read through reflection.
                    var chooserMenu = (ContextMenuStrip)typeof(FieldChooser).GetField("cMenu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(grid.Chooser);
                    // Clicking the Weight item hides that column, and the layout file is expected
                    // to be written at once, before the form is closed.
                    chooserMenu.Items.Cast<ToolStripItem>().Single(item => item.Text == "Weight").PerformClick();
                }
                Assert.True(File.Exists(Path.Combine(dir, "Меню_Блюда.xml")));
                using (var restarted = CreateGrid(rows))
                {
                    // A new grid with the same key loads the saved file, so Weight stays hidden.
                    restarted.UpdateSettings("Меню/Блюда");
                    Assert.Equal(new[] { "Name", "Price", "Product" }, View(restarted).VisibleColumns.Cast<GridColumn>().Select(c => c.FieldName));
                }
            });
        }

        [Fact]
        public void RestoreStateFocusesTheOnlyAddedRecord()
        {
            var rows = new List<Dish> { NewDish("Борщ", 250), NewDish("Плов", 320), NewDish("Суп", 200) };
            using (var grid = CreateGrid(rows))
            {
                var view = View(grid);
                view.FocusedRowHandle = view.GetRowHandle(1);
                var saver = new GridViewStateSaver();
                // The saver records which row had focus before the data source changes.
                saver.SaveState(view);

                var added = NewDish("Каша", 90);
                grid.DataSource = new List<Dish> { rows[0], rows[1], added, rows[2] };
                // Exactly one record is new compared with the saved state, so focus moves to it
                // instead of back to Плов.
                saver.RestoreState(view);

                Assert.Same(added, view.GetFocusedRow());
            }
        }

        [Fact]
        public void RestoreStateMovesToTheNextRecordWhenTheFocusedOneIsGone()
        {
            var rows = new List<Dish> { NewDish("Борщ", 250), NewDish("Плов", 320), NewDish("Суп", 200) };
            using (var grid = CreateGrid(rows))
            {
                var view = View(grid);
                view.FocusedRowHandle = view.GetRowHandle(1);
                view.FocusedColumn = view.Columns["Product"];
                var saver = new GridViewStateSaver();
                saver.SaveState(view);

                // запись в фокусе пропала, колонка в фокусе скрыта
                view.Columns["Product"].Visible = false;
                grid.DataSource = new List<Dish> { rows[0], rows[2] };
                saver.RestoreState(view);

                // Плов is gone, so focus moves to Суп, the record that followed it.
                Assert.Same(rows[2], view.GetFocusedRow());
            }
        }

        /// <summary>
        /// Раскладки в своей временной папке на время действия
        /// </summary>
        private static void WithLayoutsIn(Action<string> action)
        {
            // A unique folder per run keeps layouts of parallel or earlier runs apart.
            var dir = Path.Combine(Path.GetTempPath(), "brarovo-layouts-" + Guid.NewGuid().ToString("N"));
            LayoutSaveHelperBuilder.Factory = new RMSLayoutSaveHelperFactory(dir);
            try
            {
                action(dir);
            }
            finally
            {
                // The factory is reset and the folder deleted even when the action throws, so
                // later grids don't read these layouts.
                LayoutSaveHelperBuilder.Factory = null;
                RMSLayoutSaveHelper.DeleteSaveDir(dir);
            }
        }

        [Fact]
        public void SavedLayoutIsRestoredByTheScreenAfterARestartUntilTheLayoutsAreDeleted()
        {
            WithLayoutsIn(dir =>
            {
                var rows = new List<Dish> { NewDish("Борщ", 250) };
                using (var grid = CreateGrid(rows))
                {
                    grid.UpdateSettings("Меню/Блюда");
                    View(grid).Columns["Weight"].Visible = false;
                    // The layout is saved explicitly with Weight hidden, under the screen key set
                    // above.
                    grid.SaveLayoutToFile();
                }
                var defaults = 0;
                using (var grid = CreateGrid(rows))
                {
                    // LayoutCallBack counts how often the grid applies its default layout instead
                    // of a saved one.
                    grid.LayoutCallBack = () => defaults++;
                    grid.UpdateSettings("Меню/Блюда");
                    Assert.True(grid.SavedLayoutExists());
                    Assert.Equal(new[] { "Name", "Price", "Product" }, View(grid).VisibleColumns.Cast<GridColumn>().Select(c => c.FieldName));
                    // A saved layout was found, so the default-layout callback must not run.
                    Assert.Equal(0, defaults);
                }

                Assert.Equal(dir, RMSLayoutSaveHelper.GetSaveDir());
                // After the folder is deleted, the next grid finds no layout, shows all four
                // columns and runs the callback once.
                RMSLayoutSaveHelper.DeleteSaveDir(RMSLayoutSaveHelper.GetSaveDir());
                using (var grid = CreateGrid(rows))
                {
                    grid.LayoutCallBack = () => defaults++;
                    grid.UpdateSettings("Меню/Блюда");
                    Assert.False(grid.SavedLayoutExists());
                    Assert.Equal(4, View(grid).VisibleColumns.Count);
                    Assert.Equal(1, defaults);
                }
            });
        }
    }
}
