using System;
using System.Collections.Generic;

using DevExpress.XtraGrid.Views.Grid;

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid {
    /// <summary>
    /// Сохраняет запись в фокусе на время перезагрузки данных грида (using): после неё фокус снова на той же записи
    /// (по равенству записей или по comparer), если она осталась, и первая видимая строка прежняя
    /// </summary>
    public sealed class GridSelectionSaver<T> : IDisposable where T : class {

        private readonly GridView view;
        private readonly IEqualityComparer<T> comparer;
        private readonly T focusedRecord;
        private readonly int topRowIndex;

        public GridSelectionSaver(GridView view, IEqualityComparer<T> comparer = null) {
            this.view = view;
            this.comparer = comparer ?? EqualityComparer<T>.Default;
            focusedRecord = view.GetFocusedRow<T>();
            topRowIndex = view.TopRowIndex;
        }

        public void Dispose() {
            if (focusedRecord == null) return;
            for (var rowHandle = 0; view.IsDataRow(rowHandle); rowHandle++) {
                var record = view.GetRow<T>(rowHandle);
                if (record != null && comparer.Equals(record, focusedRecord)) {
                    view.TopRowIndex = topRowIndex;
                    view.FocusedRowHandle = rowHandle;
                    view.MakeRowVisible(rowHandle, false);
                    return;
                }
            }
        }
    }
}
