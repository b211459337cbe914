/*
 * Cell-level clipboard forming that works only on the grid view's focused column. Copying turns
 * one row handle into at most one dictionary, keyed by that column's field name. Cutting clears
 * that field on each selected row through reflection. Each clear is wrapped in before and after
 * notifications on the clipboard, and the before notification can cancel it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using DevExpress.XtraGrid.Views.Grid;
using Brarovo.Framework.Properties;
using Brarovo.Framework.UI.Common;

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGridClipboard
{
    //в отличие от предыдущего реализации - вставляет только в выделенную ячейку, а не весь столбец. один к одному откуда вырезал
    public class BrarovoGridClipboardDataCellFormer : BrarovoGridClipboardDataFormer
    {
        /// <summary>
        /// Returns an empty list or a list holding exactly one single-entry dictionary for the row
        /// at this handle.
        /// </summary>
        protected override List<Dictionary<string, object>> GetData(int index, List<IBrarovoGridClipboardColumn> columns)
        {
            List<Dictionary<string, object>> data = new List<Dictionary<string, object>>();
            BrarovoGridColumn focusedColumn = (BrarovoGridColumn)this.gridView.FocusedColumn;
            object row = this.gridView.GetRow(index);

            // Returns an empty list when the handle has no row or no column is focused.
            if (row == null || focusedColumn == null)
            {
                return data;
            }
            Dictionary<string, object> rowData = new Dictionary<string, object>();

            // The focused column must be among the passed columns, allow copying and have a field
            // name; otherwise nothing is copied.
            if (columns.Contains(focusedColumn) && focusedColumn.AllowCopy && !string.IsNullOrEmpty(focusedColumn.Column.FieldName))
            {
                // Bound columns are read from the row object itself, while unbound columns are
                // read through the view for this handle.
                object value = focusedColumn.Column.UnboundType == DevExpress.Data.UnboundColumnType.Bound ? FillElementField(row, focusedColumn.Column.FieldName)
                                                                                                            : this.gridView.GetRowCellValue(index, focusedColumn.Column);
                if (value != null)
                {
                    rowData[focusedColumn.Column.FieldName] = value;
                }
            }
            // A null value leaves the dictionary empty, so no entry is added and the result stays
            // empty.
            if (rowData.Count > 0)
            {
                data.Add(rowData);
            }

            return data;
        }

        protected override void RemoveDataFromDataSource(List<int> selectedHandles, BrarovoGridClipboard clipboard)
        {
            IList rows = (IList)this.gridView.DataSource;
            BrarovoGridColumn brarovoGridColumn = (BrarovoGridColumn)this.gridView.FocusedColumn;

            if (brarovoGridColumn != null && rows != null && brarovoGridColumn.AllowCopy && !string.IsNullOrEmpty(brarovoGridColumn.Column.FieldName))
            {
                // One info instance is reused for every row, with its handle and item overwritten
                // on each pass.
                BrarovoClipboardOperationInfoCell info = new BrarovoClipboardOperationInfoCell(BrarovoClipboardOperationType.Cut);

                info.FocusedColumn = brarovoGridColumn;
                foreach (int index in selectedHandles)
                {
                    object row = this.gridView.GetRow(index);
                    if (row != null)
                    {
                        object cellData = ReflectionHelper.GetProperty(row, brarovoGridColumn.FieldName);

                        info.FocusedRowHandle = index;
                        info.Item = cellData;

                        // A handler may set Cancel to keep the value, but the after notification
                        // still runs for that row.
                        clipboard.BeforeCuttingObject(info);
                        if (!info.Cancel)
                        {
                            try
                            {
                                ReflectionHelper.SetProperty(row, brarovoGridColumn.FieldName, null);
                            }
                            catch (Exception ex)
                            {
                                // A failing setter ends the loop, so later rows stay uncleared and
                                // this row gets no after notification.
                                throw new Framework.Common.BrarovoException(string.Format(Resources.BrarovoGridClipboardDataCellFormerError, ex.Message));
                            }
                        }
                        clipboard.AfterCuttingObject(info);
                    }
                }
            }
        }
    }
}
