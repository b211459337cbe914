/*
 * Builds the clipboard payload from the grid's selected rows and, for a cut, removes those rows
 * from the data source. FormClipboardData stores the view in a field that GetData and
 * RemoveDataFromDataSource then read, so those hooks depend on being called from it. Each row
 * becomes a dictionary of copyable column values keyed by BoundedDataId, and the payload also
 * records the data source indexes of the selected rows. Subclasses change what is taken per row
 * and how a cut is applied by overriding the two hooks.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Grid;
using Brarovo.Framework.Common;
using Brarovo.Framework.UI.Common;
using System.Collections;

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGridClipboard
{
    public class BrarovoGridClipboardDataFormer : IBrarovoClipboardDataFormer
    {
        protected GridView gridView;

        public virtual BrarovoClipboardData FormClipboardData(BrarovoClipboardOperationType operationType, BrarovoGridClipboard clipboard, GridView gridView)
        {
            this.gridView = gridView;

            // A cut uses IList.Remove and Add, so any other kind of data source is rejected before
            // anything is read.
            if (!(this.gridView.DataSource is IList))
            {
                throw new Exception("DataSource must implemetnt IList interface");
            }
            List<IBrarovoGridClipboardColumn> copyableColumns = this.gridView.Columns.OfType<IBrarovoGridClipboardColumn>().ToList();
            BrarovoClipboardData data = new BrarovoClipboardData();
            // Example: selected handles 7, 2 and 5 are sorted to 2, 5, 7, so the payload follows
            // grid order. A handle whose data source index is negative is left out of
            // ClipboardDataIndexes but is still passed to GetData.
            List<int> clipboardColumnIndexes = new List<int>(this.gridView.GetSelectedRows());
            clipboardColumnIndexes.Sort();
            foreach (int selectedRowHandle in clipboardColumnIndexes)
            {
                int index = this.gridView.GetDataSourceRowIndex(selectedRowHandle);
                if (index > -1)
                {
                    data.ClipboardDataIndexes.Add(index);
                }
            }
            data.DataSource = new List<Dictionary<string, object>>();
            foreach (var clipboardRowHandle in clipboardColumnIndexes)
            {
                data.DataSource.AddRange(GetData(clipboardRowHandle, copyableColumns));
            }

            // Removal runs only after every row has been read into the payload.
            if (operationType == BrarovoClipboardOperationType.Cut)
            {
                RemoveDataFromDataSource(clipboardColumnIndexes, clipboard);
            }
            return data;
        }

        /// <summary>
        /// Returns zero or one dictionary: null rows, empty rows and rows where no column gave a
        /// value produce an empty list.
        /// </summary>
        protected virtual List<Dictionary<string, object>> GetData(int index, List<IBrarovoGridClipboardColumn> columns)
        {
            List<Dictionary<string, object>> data = new List<Dictionary<string, object>>();
            var row = gridView.GetRow(index);
            if (row == null || IsEmptyRow(row))
            {
                return data;
            }

            Dictionary<string, object> rowData = new Dictionary<string, object>();
            // A column counts only if it allows copying and has both a FieldName and a
            // BoundedDataId; bound columns are read from the row object by reflection, unbound
            // ones through the view.
            foreach (IBrarovoGridClipboardColumn brarovoCol in columns)
            {
                if (!brarovoCol.AllowCopy)
                {
                    continue;
                }

                if (string.IsNullOrEmpty(brarovoCol.Column.FieldName))
                {
                    continue;
                }
                if (string.IsNullOrEmpty(brarovoCol.BoundedDataId))
                {
                    continue;
                }

                object value;
                if (brarovoCol.Column.UnboundType == UnboundColumnType.Bound)
                {
                    value = FillElementField(row, brarovoCol.Column.FieldName);
                }
                else
                {
                    value = this.gridView.GetRowCellValue(index, brarovoCol.Column);
                }
                if (value == null)
                {
                    continue;
                }


                rowData[brarovoCol.BoundedDataId] = value;
            }
            if (rowData.Count > 0)
            {
                data.Add(rowData);
            }
            return data;
        }

        protected virtual void RemoveDataFromDataSource(List<int> selectedHandles, BrarovoGridClipboard clipboard)
        {
            IList rows = (IList)this.gridView.DataSource;

            // ToList resolves every handle to its record before any removal, so removing rows
            // cannot change which rows the handles point to.
            IList records = selectedHandles.Select(ind => this.gridView.GetRow(ind)).Where(rec => rec != null && !IsEmptyRow(rec)).ToList();

            BrarovoClipboardOperationInfo info = new BrarovoClipboardOperationInfo(BrarovoClipboardOperationType.Cut);
            foreach (object record in records)
            {
                info.Item = record;
                clipboard.BeforeCuttingObject(info);
                if (!info.Cancel)
                {
                    // Removes info.Item, so a BeforeCuttingRecord handler that replaces Item
                    // changes which object is removed.
                    rows.Remove(info.Item);
                }
                clipboard.AfterCuttingObject(info);
            }

            // When the cut empties the list and the view has no new-item row, one blank instance
            // of the generic list's element type is added; a non-generic list stays empty.
            if (rows.Count == 0)
            {
                if (gridView == null || gridView.OptionsView == null || gridView.OptionsView.NewItemRowPosition == NewItemRowPosition.None)
                {
                    Type type = rows.GetType();
                    if (type.IsGenericType && type.GetGenericArguments().Count() > 0)
                    {
                        Type genericParameterType = type.GetGenericArguments()[0];
                        // Non-public parameterless constructors are accepted as well; a type
                        // without one raises a BrarovoException.
                        ConstructorInfo contructor =
                            genericParameterType.GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public,
                                null, Type.EmptyTypes, null);
                        if (contructor == null)
                        {
                            throw new BrarovoException("A class " + genericParameterType.Name + " must have empty constructor");
                        }
                        object emptyInstance = contructor.Invoke(null);
                        rows.Add(emptyInstance);
                    }
                }
            }
        }

        /// <summary>
        /// Finds a readable public property with exactly this name, matched case-sensitively, and
        /// returns its value; a missing property returns null, the same as a null value.
        /// </summary>
        protected static object FillElementField(object source, string FieldName)
        {
            Type sourceType = source.GetType();
            PropertyInfo[] properties = sourceType.GetProperties();
            PropertyInfo prop = properties.Where(p => p.Name == FieldName && p.CanRead).FirstOrDefault();
            if (prop != null)
            {
                return prop.GetValue(source, null);
            }
            return null;
        }

        /// <summary>
        /// A row is empty when IDataRowWithEmptyCheck says so, or else when it has a property named
        /// Product, in any casing, whose value is null; any other row counts as not empty.
        /// </summary>
        private static bool IsEmptyRow(object dataRow)
        {
            if (dataRow is IDataRowWithEmptyCheck)
            {
                return ((IDataRowWithEmptyCheck)dataRow).IsEmptyRow;
            }
            else
            {
                Type type = dataRow.GetType();
                PropertyInfo[] properties = type.GetProperties();
                foreach (PropertyInfo info in properties)
                {
                    if (info.Name.Equals("Product", StringComparison.CurrentCultureIgnoreCase))
                    {
                        return info.GetValue(dataRow, null) == null;
                    }
                }
            }
            return false;
        }
    }
}
