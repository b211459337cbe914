/*
 * Shows a grid of check boxes, one row per not-deleted cached entity whose type is in
 * AvailableTypes, optionally limited to working departments, with a label counting the checked
 * rows. Assigning AvailableTypes fills the shared rows list, which is the grid's data source, so
 * OnlyWorkingDepartments must be set before it to take effect. Checks change through the grid
 * editor, CheckAll, CheckItems or the context menu. Each path updates the rows, refreshes the grid
 * and then recounts the summary. In single-check mode, checking one row clears all the others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brarovo.BackApi.Core.Departments;
using Brarovo.Framework.Data;
using Brarovo.Windows.Forms.Controls.BrarovoGrid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace Brarovo.UI.Common
{
    /// <summary>
    /// Список объектов корпорации (подразделений и т.п. - типов <see cref="AvailableTypes"/>) с отметками: по одному
    /// или несколько (<see cref="MultiCheck"/>); строка итога показывает, сколько отмечено
    /// </summary>
    public class CheckedCorporationObjectControl : BrarovoGrid
    {
        /// <summary>
        /// Bound as DataSource once in the constructor, then cleared and refilled in place rather
        /// than replaced, so the grid keeps showing this same list.
        /// </summary>
        private readonly List<CheckedObject> rows = new List<CheckedObject>();

        /// <summary>
        /// Bound to CheckedObject.Checked; the DataViewState setter turns editing of this column on
        /// or off.
        /// </summary>
        private readonly GridColumn colChecked = new GridColumn { FieldName = "Checked", Caption = " ", Width = 30, MaxWidth = 30, Visible = true };

        private readonly GridColumn colName = new GridColumn { FieldName = "Name", Caption = "Название", Width = 200, Visible = true };

        /// <summary>
        /// Holds the "checked of total" text; ImageDirection docks it to the top or the bottom.
        /// </summary>
        private readonly Label summary = new Label { Dock = DockStyle.Bottom, Height = 18 };

        private List<Type> availableTypes = new List<Type>();

        private BrarovoDataViewState dataViewState = BrarovoDataViewState.Edit;

        private BrarovoDataViewImageDirection imageDirection = BrarovoDataViewImageDirection.Bottom;

        private bool needContextMenuBuild;

        public CheckedCorporationObjectControl()
        {
            // The check editor draws the bool field as check boxes; the name column stays
            // read-only.
            colChecked.ColumnEdit = new RepositoryItemCheckEdit();
            colName.OptionsColumn.AllowEdit = false;
            View.Columns.AddRange(new[] { colChecked, colName });
            View.OptionsView.ShowGroupPanel = false;
            // With MultiCheck off, checking a row unchecks every other row and refreshes the grid
            // so the cleared boxes show. Unchecking a row, or any change with MultiCheck on, only
            // recounts the summary.
            View.CellValueChanged += (sender, args) =>
            {
                if (args.Column == colChecked && !MultiCheck && (bool)args.Value)
                {
                    var checkedRow = View.GetRow(args.RowHandle);
                    rows.Where(row => row != checkedRow).ToList().ForEach(row => row.Checked = false);
                    RefreshDataSource();
                }
                UpdateSummary();
            };
            Controls.Add(summary);
            DataSource = rows;
        }

        /// <summary>Можно отметить несколько объектов (иначе отметка одного снимает остальные)</summary>
        public bool MultiCheck { get; set; }

        /// <summary>Отмечать только работающие подразделения</summary>
        public bool OnlyWorkingDepartments { get; set; }

        /// <summary>Строить контекстное меню "Отметить все" / "Снять все отметки"</summary>
        public bool NeedContextMenuBuild
        {
            get { return needContextMenuBuild; }
            set
            {
                needContextMenuBuild = value;
                // Turning this on builds a new menu each time; turning it off removes the menu.
                ContextMenuStrip = value ? CreateCheckMenu() : null;
            }
        }

        /// <summary>Типы объектов в списке; присвоение заполняет список объектами из кэша сущностей</summary>
        public List<Type> AvailableTypes
        {
            get { return availableTypes; }
            set
            {
                // Null becomes an empty list, which loads no rows.
                availableTypes = value ?? new List<Type>();
                LoadObjects();
            }
        }

        /// <summary>Просмотр или изменение отметок</summary>
        public BrarovoDataViewState DataViewState
        {
            get { return dataViewState; }
            set
            {
                dataViewState = value;
                // Only the check column changes; the name column is never editable.
                colChecked.OptionsColumn.AllowEdit = value == BrarovoDataViewState.Edit;
            }
        }

        /// <summary>Сторона списка со строкой итога</summary>
        public BrarovoDataViewImageDirection ImageDirection
        {
            get { return imageDirection; }
            set
            {
                imageDirection = value;
                summary.Dock = value == BrarovoDataViewImageDirection.Top ? DockStyle.Top : DockStyle.Bottom;
            }
        }

        /// <summary>Отмеченные объекты</summary>
        public object[] CheckedItems
        {
            // Items come back in row order, which LoadObjects sorts by name.
            get { return rows.Where(row => row.Checked).Select(row => row.Item).ToArray(); }
        }

        private GridView View
        {
            get { return (GridView)MainView; }
        }

        /// <summary>Отметить все объекты</summary>
        public void CheckAll()
        {
            SetChecked(row => true);
        }

        /// <summary>Отметить эти объекты (остальные - без отметки)</summary>
        public void CheckItems<T>(IEnumerable<T> items)
        {
            // Matching uses the items' default equality, and rows whose item is not in the set are
            // unchecked, so null or an empty sequence clears every check. Example: with rows A, B
            // and C and items {B}, only B is left checked.
            var toCheck = new HashSet<object>((items ?? Enumerable.Empty<T>()).Cast<object>());
            SetChecked(row => toCheck.Contains(row.Item));
        }

        /// <summary>Отмеченные объекты типа T</summary>
        public IEnumerable<T> GetCheckedItems<T>()
        {
            // Items that are not of type T are skipped; the result is built at call time, not kept
            // live.
            return CheckedItems.OfType<T>().ToList();
        }

        private void LoadObjects()
        {
            // Working-department ids are fetched only when OnlyWorkingDepartments is set; null
            // here means no filter. The flag is read at load time.
            var working = OnlyWorkingDepartments
                ? new HashSet<Guid>(MultiDepartmentsProvider.Instance.GetWorkingDepartments().Select(d => d.Id))
                : null;
            rows.Clear();
            // Keeps entities that are instances of any listed type (subtypes included) and, when
            // filtering, whose Id is a working department. New rows start unchecked and are
            // ordered by their display text.
            rows.AddRange(EntityManager.INSTANCE.GetAllNotDeleted<CachedEntity>()
                .Where(entity => availableTypes.Any(type => type.IsInstanceOfType(entity)))
                .Where(entity => working == null || working.Contains(entity.Id))
                .Select(entity => new CheckedObject(entity))
                .OrderBy(row => row.Name));
            RefreshDataSource();
            UpdateSummary();
        }

        /// <summary>
        /// Shared by CheckAll, CheckItems and the "clear all" menu item. It applies the predicate
        /// to every row, then refreshes the grid and the count.
        /// </summary>
        private void SetChecked(Func<CheckedObject, bool> isChecked)
        {
            rows.ForEach(row => row.Checked = isChecked(row));
            RefreshDataSource();
            UpdateSummary();
        }

        private void UpdateSummary()
        {
            // Example: 2 of 5 rows checked gives "Отмечено: 2 из 5".
            summary.Text = string.Format("Отмечено: {0} из {1}", rows.Count(row => row.Checked), rows.Count);
        }

        private ContextMenuStrip CreateCheckMenu()
        {
            var menu = new ContextMenuStrip();
            menu.Items.Add("Отметить все", null, (sender, args) => CheckAll());
            menu.Items.Add("Снять все отметки", null, (sender, args) => SetChecked(row => false));
            // The menu opens only with MultiCheck on and in Edit state; otherwise opening is
            // cancelled.
            menu.Opening += (sender, args) => args.Cancel = !MultiCheck || dataViewState != BrarovoDataViewState.Edit;
            return menu;
        }

        /// <summary>Строка списка: объект и его отметка</summary>
        public sealed class CheckedObject
        {
            internal CheckedObject(object item)
            {
                Item = item;
            }

            public object Item { get; private set; }

            public string Name
            {
                // The display text is the item's ToString; a null item gives an empty string.
                get { return Convert.ToString(Item); }
            }

            public bool Checked { get; set; }
        }
    }
}
