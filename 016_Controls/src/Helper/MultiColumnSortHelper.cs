using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Brarovo.Framework.Common;

namespace Brarovo.Windows.Forms.Helper
{
    /// <summary>
    /// Обеспечивает сортировку GridView по нескольким столбцам по клику на заголовке столбца
    /// </summary>
    public class MultiColumnSortHelper
    {
        private readonly GridView gridView;
        private readonly bool initialSortAllowed;
        private int currentSortColumn = -1;
        private bool cancelMouseUp;
        private bool loadingLayout;
        private readonly Dictionary<GridColumn, GridColumnSortInfo> mapColumn2SortInfo = new Dictionary<GridColumn, GridColumnSortInfo>();

        public MultiColumnSortHelper(GridControl gridControl)
        {
            if (!(gridControl.MainView is GridView))
            {
                throw new BrarovoException("MultiColumnSortHelper cannot be used with non GridView views.");
            }
            
            this.gridView = (GridView)gridControl.MainView;
            this.gridView.CustomDrawColumnHeader += this.gridView_CustomDrawColumnHeader;
            this.gridView.MouseDown += this.gridView_MouseDown;
            this.gridView.MouseUp += this.gridView_MouseUp;
            this.gridView.EndSorting += this.gridView_EndSorting;
            this.gridView.StartSorting += this.gridView_StartSorting;
            this.gridView.ColumnWidthChanged += new ColumnEventHandler(this.gridView_ColumnWidthChanged);
            this.gridView.BeforeLoadLayout += this.gridView_BeforeLoadLayout;

            // Сохраняем изначальное состояние настройки доступности сортировки столбцов
            this.initialSortAllowed = this.gridView.OptionsCustomization.AllowSort;
        }

        private void gridView_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            // Перерисовываем заголовок первого уровня столбца, исключая группировку иконок сортировки первого и второго уровней
            // https://www.devexpress.com/Support/Center/Question/Details/Q522999
            if (e.Info.Type == GridColumnInfoType.Column && e.Column != null && e.Column.GroupIndex == -1)
            {
                foreach (DrawElementInfo elInfo in e.Info.InnerElements)
                {
                    if (elInfo.ElementPainter is SortedShapeObjectPainter && e.Column.AbsoluteIndex != currentSortColumn)
                    {
                        elInfo.ElementInfo.Bounds = Rectangle.Empty;
                    }
                }
                e.Painter.DrawObject(e.Info);
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Выполняет сортировку по указанному полю в режиме по возрастанию
        /// </summary>
        /// <param name="boundFieldName">Имя поля, которое отображается в указанном столбце</param>
        public void SortByColumn(string boundFieldName)
        {
            this.SortByColumn(boundFieldName, ColumnSortOrder.Ascending);
        }

        /// <summary>
        /// Выполняет сортировку по указанному полю в заданном режиме
        /// </summary>
        /// <param name="boundFieldName">Имя поля, которое отображается в указанном столбце</param>
        /// <param name="sortOrder">Режим сортировки по возрастанию или по убыванию</param>
        public void SortByColumn(string boundFieldName, ColumnSortOrder sortOrder)
        {
            GridColumn column = this.gridView.Columns[boundFieldName];
            if (column == null)
            {
                throw new BrarovoException("MultiColumnSortHelper.SortByColumn(), column '" + boundFieldName + "' was not found.");
            }

            this.SortByColumn(column, sortOrder);
        }

        /// <summary>
        /// Выполняет сортировку по указанному столбцу в режиме по возрастанию
        /// </summary>
        /// <param name="absoluteIndex">Абсолютный индекс сортируемого столбца</param>
        public void SortByColumn(int absoluteIndex)
        {
            this.SortByColumn(absoluteIndex, ColumnSortOrder.Ascending);
        }

        /// <summary>
        /// Выполняет сортировку по указанному столбцу в заданном режиме
        /// </summary>
        /// <param name="absoluteIndex">Абсолютный индекс сортируемого столбца</param>
        /// <param name="SortOrder">Режим сортировки по возрастанию или по убыванию</param>
        public void SortByColumn(int absoluteIndex, ColumnSortOrder SortOrder)
        {
            if (absoluteIndex < 0 || absoluteIndex >= gridView.Columns.Count)
            {
                throw new BrarovoException("MultiColumnSortHelper.SortByColumn(), invalid absolute index: " + absoluteIndex);
            }

            this.SortByColumn(gridView.Columns[absoluteIndex], SortOrder);
        }

        /// <summary>
        /// Выполняет сортировку по указанному столбцу в режиме по возрастанию
        /// </summary>
        /// <param name="column">Сортируемый столбец</param>
        public void SortByColumn(GridColumn column)
        {
            this.SortByColumn(column, ColumnSortOrder.Ascending);
        }

        /// <summary>
        /// Выполняет сортировку по указанному столбцу в заданном режиме
        /// </summary>
        /// <param name="column">Сортируемый столбец</param>
        /// <param name="sortOrder">Режим сортировки по возрастанию или по убыванию</param>
        public void SortByColumn(GridColumn column, ColumnSortOrder sortOrder)
        {
            if (column.GroupIndex != -1)
            {
                // Если пытаемся сортировать сгруппированный столбец, 
                // то просто меняем режим сортировки. Остальные не трогаем.
                column.SortOrder = sortOrder;
            }
            else
            {
                gridView.SortInfo.BeginUpdate();
                try
                {
                    int groupCount = gridView.SortInfo.GroupCount;

                    // Удаляем столбeц
                    gridView.SortInfo.Remove(column);

                    if (this.mapColumn2SortInfo.ContainsKey(column))
                    {
                        this.mapColumn2SortInfo[column].SortOrder = sortOrder;
                        // Для стоблца, который уже сортировался, восстанавливаем старую сортировку по нему
                        // и только меняем режим
                        gridView.SortInfo.Insert(groupCount, this.mapColumn2SortInfo[column]);
                    }
                    else
                    {
                        // Для столбца, по которому идет первая сортировка, добавляем его информацию в список сортировки
                        GridColumnSortInfo GCSI = new GridColumnSortInfo(column, sortOrder);
                        gridView.SortInfo.Insert(groupCount, GCSI);
                        //Помещаем информацию по сортировке столбца в словарь/ Резерв
                        mapColumn2SortInfo.Add(column, GCSI);
                    }

                    // Убираем подсвеченное представление иконок второго уровня сортировки в заголовке
                    gridView.SortInfo.GroupCount = groupCount;
                }
                finally
                {
                    gridView.SortInfo.EndUpdate();
                    this.currentSortColumn = column.AbsoluteIndex;
                }
            }
        }

        /// <summary>
        /// Очищает список сортировки и закрашенных иконок 
        /// второго уровня сортировки в заголовках таблицы
        /// </summary>
        public void ClearSorting()
        {
            gridView.SortInfo.ClearSorting();
            mapColumn2SortInfo.Clear();
        }

        /// <summary>
        /// Переключает режим сортировки по клику на заголовке столбца
        /// </summary>
        /// <param name="ea"></param>
        private void GridViewClick(EventArgs ea)
        {
            if (!(ea is MouseEventArgs))
            {
                return;
            }

            MouseEventArgs e1 = (MouseEventArgs) ea;
            
            if (e1.Button != MouseButtons.Left)
            {
                return;
            }
            
            GridHitInfo info = gridView.CalcHitInfo(e1.Location);
            if (info != null && info.IsValid && info.InColumnPanel && info.Column != null
                && info.HitTest == GridHitTest.Column)
            {
                if (info.Column.OptionsColumn.AllowSort == DefaultBoolean.True || 
                    (info.Column.OptionsColumn.AllowSort == DefaultBoolean.Default 
                     && this.initialSortAllowed))
                {
                    if (!this.mapColumn2SortInfo.ContainsKey(info.Column))
                    {
                        // Для столбца, по которому идет первая сортировка, добавляем его информацию в список сортировки
                        // Это необходимо для последующей сортировки по двум условиям
                        GridColumnSortInfo gcsi = new GridColumnSortInfo(info.Column, ColumnSortOrder.None);
                        mapColumn2SortInfo.Add(info.Column, gcsi);
                    }

                    switch (this.mapColumn2SortInfo[info.Column].SortOrder)
                    {
                        case ColumnSortOrder.None:
                            // по возрастанию
                            SortByColumn(info.Column, ColumnSortOrder.Ascending);
                            break;
                        case ColumnSortOrder.Ascending:
                            SortByColumn(info.Column, ColumnSortOrder.Descending);
                            break;
                        case ColumnSortOrder.Descending:
                            SortByColumn(info.Column, ColumnSortOrder.Ascending);
                            break;
                    }
                }
            }
        }

        private void gridView_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            this.cancelMouseUp = false;
        }

        private void gridView_MouseUp(object sender, MouseEventArgs e)
        {
            if (!this.cancelMouseUp)
            {
                GridViewClick(e);
            }
        }

        private void gridView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            GridHitInfo info = gridView.CalcHitInfo(e.Location);
            if (info != null && info.IsValid && info.InColumnPanel
                && info.HitTest == GridHitTest.ColumnEdge)
            {
                this.cancelMouseUp = true;
            }
        }

        void gridView_StartSorting(object sender, EventArgs e)
        {
            if (!this.loadingLayout)
            {
                gridView.OptionsCustomization.AllowSort = false;
            }
        }

        private void gridView_EndSorting(object sender, EventArgs e)
        {
            if (this.loadingLayout)
            {
                int groupCount = this.gridView.SortInfo.GroupCount;
                if (this.gridView.SortInfo.Count > groupCount)
                {
                    this.currentSortColumn = this.gridView.SortInfo[groupCount].Column.AbsoluteIndex;
                    for (int i = groupCount; i < this.gridView.SortInfo.Count; i++)
                    {
                        this.mapColumn2SortInfo[this.gridView.SortInfo[i].Column] = this.gridView.SortInfo[i];
                    }
                    return;
                }
            }
            else
            {
                this.gridView.OptionsCustomization.AllowSort = true;
            }
        }

        private void gridView_BeforeLoadLayout(object sender, LayoutAllowEventArgs e)
        {
            this.loadingLayout = true;
        }

        /// <summary>
        /// Должен вызываться после восстановления вида GridView из Layout
        /// </summary>
        public void LayoutRestored()
        {
            this.loadingLayout = false;
        }
    }
}
