using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace Brarovo.Framework.UI.Common
{
    /// <summary>
    /// Поле поиска по гриду: пока в поле есть текст, главное представление <see cref="Grid"/> показывает только
    /// строки, у которых одна из добавленных колонок (<see cref="Add"/>) содержит этот текст (без учёта регистра)
    /// </summary>
    public class SearchTextEdit : BrarovoTextEdit
    {
        private readonly List<GridColumn> columns = new List<GridColumn>();

        public SearchTextEdit()
        {
            EditValueChanged += (sender, args) => ApplyFilter();
        }

        /// <summary>Грид, строки которого ищутся</summary>
        public GridControl Grid { get; set; }

        /// <summary>Искать текст в колонке</summary>
        public void Add(GridColumn column)
        {
            columns.Add(column);
        }

        private void ApplyFilter()
        {
            var view = Grid == null ? null : Grid.MainView as ColumnView;
            if (view == null)
            {
                return;
            }
            var text = Text.Trim();
            view.ActiveFilterCriteria = text.Length == 0 || columns.Count == 0
                ? null
                : new GroupOperator(GroupOperatorType.Or, columns.Select(column => (CriteriaOperator)new FunctionOperator(
                    FunctionOperatorType.Contains, new OperandProperty(column.FieldName), new OperandValue(text))).ToArray());
        }
    }
}
