using System;
using System.Collections.Generic;
using System.Linq;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid
{
    /// <summary>
    /// Записи грида по их типу: строка, строка в фокусе, выделенные строки, строки группы;
    /// смена записи в фокусе для событий FocusedDataRecordChanged представлений
    /// </summary>
    public static class BrarovoGridExtentions
    {
        /// <summary>
        /// Запись строки rowHandle (null, если это не строка данных или запись другого типа)
        /// </summary>
        public static T GetRow<T>(this ColumnView view, int rowHandle) where T : class
        {
            return view.GetRow(rowHandle) as T;
        }

        /// <summary>
        /// Запись строки в фокусе (null, если в фокусе не строка данных или запись другого типа)
        /// </summary>
        public static T GetFocusedRow<T>(this ColumnView view) where T : class
        {
            return view.GetFocusedRow() as T;
        }

        /// <summary>
        /// Записи выделенных строк данных в порядке строк
        /// </summary>
        public static IEnumerable<T> GetSelectedRecords<T>(this GridView view) where T : class
        {
            return view.GetSelectedRows().Where(view.IsDataRow).Select(view.GetRow<T>).Where(record => record != null).ToList();
        }

        /// <summary>
        /// Записи всех строк данных группы groupRowHandle, включая вложенные группы (в том числе свёрнутые), в порядке строк
        /// </summary>
        public static IEnumerable<T> GetChildRowsInGroup<T>(GridView view, int groupRowHandle) where T : class
        {
            for (var rowHandle = 0; view.IsDataRow(rowHandle) && rowHandle < view.DataRowCount; rowHandle++)
            {
                var parent = view.GetParentRowHandle(rowHandle);
                while (parent != GridControl.InvalidRowHandle && parent != groupRowHandle)
                {
                    parent = view.GetParentRowHandle(parent);
                }
                var record = view.GetRow<T>(rowHandle);
                if (parent == groupRowHandle && record != null)
                {
                    yield return record;
                }
            }
        }

        /// <summary>
        /// Если в фокусе оказалась другая запись, запомнить её (update) и сообщить о смене (raise)
        /// </summary>
        public static void CheckChangeFocusedDataRecord(this ColumnView view, object focusedRow, object current, int focusedRowHandle, int prevFocusedRowHandle,
            Action<FocusedDataRecordChangedEventArgs> raise, Action<object> update)
        {
            if (ReferenceEquals(focusedRow, current))
            {
                return;
            }
            update(focusedRow);
            raise(new FocusedDataRecordChangedEventArgs(focusedRow, current, focusedRowHandle, prevFocusedRowHandle));
        }
    }
}
