/*
 * Builds objects of the grid's item type from clipboard records and inserts them into the
 * GridView's list data source. LoadData stores the view and its clipboard-aware columns in fields,
 * creates one object per non-empty record through CreateObject, and passes them to PasteData. Both
 * virtual steps read those fields, so they work only after LoadData has set them. CreateObject
 * copies record values onto the properties of paste-enabled columns. PasteData inserts the objects
 * from the focused row onward and lets the clipboard cancel each one before it is added.
 */
#region usings

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JetBrains.Annotations;
using Brarovo.Framework.Common;
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Brarovo.Common;
using Brarovo.Framework.UI.Common;

#endregion

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGridClipboard
{
    /// <summary>
    /// Базовый класс, который умеет вставлять данные в GridView
    /// </summary>
    public class BrarovoGridClipboardDataLoader : IBrarovoClipboardDataLoader
    {
        /// <summary>
        /// Грид вью.
        /// </summary>
        protected GridView gridView;

        /// <summary>
        /// Тип элемента грида.
        /// </summary>
        protected readonly Type instanceType;

        /// <summary>
        /// A non-null instanceType takes precedence over the list's generic argument when item
        /// objects are created.
        /// </summary>
        public BrarovoGridClipboardDataLoader(GridView gridView, Type instanceType)
            : this()
        {
            this.instanceType = instanceType;
        }

        /// <summary>
        /// Список колонок.
        /// </summary>
        protected List<IBrarovoGridClipboardColumn> columns = new List<IBrarovoGridClipboardColumn>();

        /// <summary>
        /// Leaves instanceType null, so the item type comes from the list's first generic argument.
        /// </summary>
        public BrarovoGridClipboardDataLoader()
        {
        }

        public List<int> LoadData(BrarovoClipboardData clipboardData, BrarovoGridClipboard clipboard,
            [NotNull] GridView view)
        {
            // Both fields are refreshed on every call. columns keeps only grid columns
            // implementing IBrarovoGridClipboardColumn, which CreateObject searches.
            gridView = view;
            columns = gridView.Columns.OfType<IBrarovoGridClipboardColumn>().ToList();

            var dataSource = GetDataSource() as IList;
            // A BindingSource is unwrapped first. Anything that is not a generic IList, such as an
            // array, throws.
            if (dataSource == null || !dataSource.GetType().IsGenericType)
            {
                throw new Exception("gridView dataSource isn't List<T>");
            }

            var types = dataSource.GetType().GetGenericArguments();
            if (types.Length < 1)
            {
                return new List<int>();
            }
            var pastedRecords = new List<object>();
            // The foreach casts each entry to Dictionary<string, object>. Empty dictionaries
            // produce no item.
            foreach (Dictionary<string, object> record in clipboardData.DataSource)
            {
                if (record.Count != 0)
                {
                    var itemType = instanceType ?? types[0];
                    object item = CreateObject(itemType, record);
                    pastedRecords.Add(item);
                }
            }

            var updatedRows = PasteData(pastedRecords, clipboard);
            return updatedRows;
        }

        protected virtual List<int> PasteData(List<object> pastedRecords, BrarovoGridClipboard clipboard)
        {
            var addedRowInds = new List<int>();
            var rowHandle = gridView.FocusedRowHandle;
            // The new-item row has no list index, so pasting there targets the last row.
            if (rowHandle == GridControl.NewItemRowHandle)
            {
                rowHandle = gridView.RowCount - 1;
            }
            // The visible row handle is converted to a list index, and a negative result falls
            // back to index 0.
            rowHandle = gridView.GetDataSourceRowIndex(rowHandle);

            if (rowHandle < 0)
            {
                rowHandle = 0;
            }

            var gridDataSource = gridView.DataSource as IList;
            if (gridDataSource != null)
            {
                foreach (var data in pastedRecords)
                {
                    var info = new BrarovoClipboardOperationInfo(BrarovoClipboardOperationType.Paste) {Item = data};

                    clipboard.BeforePasteObject(info);

                    if (!info.Cancel)
                    {
                        // Positions past the end become appends: with rowHandle 7 and Count 5, the
                        // item goes in at 5.
                        rowHandle = Math.Min(rowHandle, Math.Max(0, gridDataSource.Count));
                        gridDataSource.Insert(rowHandle, data);
                        // Advancing after each insert keeps clipboard order, so three items pasted
                        // at index 2 land at 2, 3 and 4.
                        rowHandle++;
                        // IndexOf returns the first equal element, which can precede the insert
                        // position. Items not found are left out of the result.
                        var i = gridDataSource.IndexOf(data);
                        if (i > -1)
                        {
                            addedRowInds.Add(i);
                        }
                    }

                    // Called for every record, including cancelled ones.
                    clipboard.AfterPasteObject(data);
                }

            }

            return addedRowInds;
        }

        /// <summary>
        /// Создаем объект из полей буфера обмена.
        /// </summary>
        /// <param name="gridDataSourceType">Тип элемента из гриддатасорса.</param>
        /// <param name="record">Запись из даных буфера обмена.</param>
        /// <returns></returns>
        protected virtual object CreateObject(Type gridDataSourceType, Dictionary<string, object> record)
        {
            // The true argument allows a non-public parameterless constructor. A type without one
            // makes CreateInstance throw.
            var createdObj = Activator.CreateInstance(gridDataSourceType, true);
            try
            {
                var clipboardDataRecord = createdObj as IClipboardDataRecord;
                if (clipboardDataRecord != null)
                {
                    clipboardDataRecord.ClipboardStartPasteRecord();
                }

                foreach (var pair in record)
                {
                    // Keys match BoundedDataId ignoring case under the current culture. Unmatched
                    // keys are ignored, and the first matching column is used.
                    var column = columns.Find((col) => pair.Key.Equals(col.BoundedDataId, StringComparison.CurrentCultureIgnoreCase));
                    if (column != null)
                    {
                        var gridColumn = column.Column;
                        // Unbound columns with a BoundedDataId write to the property named by that
                        // id. Others write to their FieldName.
                        var fieldName = !string.IsNullOrEmpty(column.BoundedDataId) && gridColumn.UnboundType != UnboundColumnType.Bound
                                ? column.BoundedDataId : gridColumn.FieldName;
                        if (column.AllowPaste)
                        {
                            SetValueToObject(createdObj, pair.Value, fieldName);
                        }
                    }
                }
                return createdObj;
            }
            finally
            {
                var clipboardDataRecord = createdObj as IClipboardDataRecord;
                if (clipboardDataRecord != null)
                {
                    clipboardDataRecord.ClipboardEndPasteRecord();
                }
            }
        }

        #region private methods

        /// <summary>
        /// Unwraps a BindingSource to its inner DataSource so callers can see the real list type
        /// and its generic arguments.
        /// </summary>
        protected object GetDataSource()
        {
            var data = gridView.DataSource;
            if (data is BindingSource)
            {
                return ((BindingSource) data).DataSource;
            }
            return data;
        }

        /// <summary>
        /// Устанавливает свойство объекта data значением value
        /// </summary>
        /// <param name="data">Объект, свойство которого устанавливаем</param>
        /// <param name="value">Значение</param>
        /// <param name="fieldName">Название поля, для которого будем устанавливать значение</param>
        private static void SetValueToObject(object data, object value, string fieldName)
        {
            // The first public writable property whose name equals fieldName case-sensitively is
            // set. With no match, the value is dropped without error.
            var dataType = data.GetType();
            var properties = dataType.GetProperties();
            foreach (var prop in properties)
            {
                if (prop.Name == fieldName && prop.CanWrite)
                {
                    prop.SetValue(data, value, null);
                    break;
                }
            }
        }

        #endregion
    }
}
