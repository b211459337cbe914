/*
 * Pastes clipboard values into the focused cell of a GridView instead of inserting rows. LoadData
 * still calls CreateObject once per non-empty record, but here it yields a plain value. PasteData
 * then writes each value into the focused row's property named by the focused column's FieldName.
 */
#region usings

using System;
using System.Collections;
using System.Collections.Generic;
using Brarovo.Framework.Common;
using DevExpress.XtraGrid.Views.Grid;
using Brarovo.Common;
using Brarovo.Framework.UI.Common;

#endregion

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGridClipboard
{
    /// <summary>
    /// Класс загрузчика информации в выбранную ячейку GridView
    /// </summary>
    public class BrarovoGridClipboardDataCellLoader : BrarovoGridClipboardDataLoader
    {
        protected override object CreateObject(Type gridDataSourceType, Dictionary<string, object> record)
        {
            // The instance serves only the IClipboardDataRecord start notification and is replaced
            // below when the column allows paste.
            var createdObj = Activator.CreateInstance(gridDataSourceType, true);
            try
            {
                var clipboardDataRecord = createdObj as IClipboardDataRecord;
                if (clipboardDataRecord != null)
                {
                    clipboardDataRecord.ClipboardStartPasteRecord();
                }

                // The cast requires a BrarovoGridColumn; if the column is null or disallows paste,
                // the new empty instance is returned.
                var gridColumn = (BrarovoGridColumn)gridView.FocusedColumn;
                if (gridColumn != null && gridColumn.AllowPaste)
                {
                    foreach (var pair in record)
                    {
                        // Each value overwrites the last, so the result is the record's final
                        // value in dictionary order: the record {"Name": "abc"} yields "abc".
                        createdObj = pair.Value;
                    }
                }

                return createdObj;
            }
            finally
            {
                // This runs even when the cast above throws, and checks whatever createdObj holds
                // at that moment.
                var clipboardDataRecord = createdObj as IClipboardDataRecord;
                if (clipboardDataRecord != null)
                {
                    clipboardDataRecord.ClipboardEndPasteRecord();
                }
            }
        }

        protected override List<int> PasteData(List<object> pastedRecords, BrarovoGridClipboard clipboard)
        {
            var addedRowInds = new List<int>();
            var gridDataSource = gridView.DataSource as IList;
            // Unless the source is an IList and there is a valid focused row and a focused column,
            // nothing is pasted and the list stays empty.
            if (gridDataSource != null && gridView.IsValidRowHandle(gridView.FocusedRowHandle) && gridView.FocusedColumn != null)
            {
                var info = new BrarovoClipboardOperationInfoCell(BrarovoClipboardOperationType.Paste);
                info.FocusedColumn = gridView.FocusedColumn;
                info.FocusedRowHandle = gridView.FocusedRowHandle;
                var types = GetDataSource().GetType().GetGenericArguments();
                foreach (var data in pastedRecords)
                {
                    // One info object is reused for every record. Only Item is reassigned, so a
                    // handler may replace the value before it is written.
                    info.Item = data;
                    clipboard.BeforePasteObject(info);
                    if (!info.Cancel)
                    {
                        var itemType = instanceType ?? types[0];
                        var itemPropType = itemType.GetProperty(gridView.FocusedColumn.FieldName);

                        // IsInstanceOfType is false for null, so null values and values of other
                        // types are skipped.
                        if (itemPropType != null && itemPropType.PropertyType.IsInstanceOfType(info.Item))
                        {
                            ReflectionHelper.SetProperty(gridDataSource[gridView.GetDataSourceRowIndex(gridView.FocusedRowHandle)],
                                gridView.FocusedColumn.FieldName, info.Item);
                            // Every accepted record writes the same cell, so the last one wins and
                            // the same index can repeat in the result.
                            addedRowInds.Add(gridView.GetDataSourceRowIndex(gridView.FocusedRowHandle));
                        }
                    }

                    clipboard.AfterPasteObject(data);
                }

            }

            return addedRowInds;
        }
    }
}
