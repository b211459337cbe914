/*
 * Captures a GridView's expanded groups and its focus and scroll position into a GridViewState,
 * and later applies them to the same view or a rebuilt one. SaveState must run before
 * RestoreState. A restore consumes the saved state, so a second restore does nothing until the
 * next save. Position is restored in order of preference. First comes the single object added to
 * the data source since the save. Next comes the saved handle, when it is negative and still
 * valid. Then the saved current, next and previous objects are tried, and last the top visible
 * row. OnGetActualObject can map saved objects to their equivalents in a reloaded list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Brarovo.Framework.Common;

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid {
    public sealed class GridViewStateSaver {

        #region Private methods
        private static void CheckView(GridView view) {
            if (view == null)
                throw new BrarovoException("GridView must be defined");
        }

        /// <summary>
        /// A view with no columns or no rows counts as empty, and restoring onto it is skipped.
        /// </summary>
        private static bool ViewIsEmpty(ColumnView view) {
            return view.Columns.Count == 0 || view.RowCount == 0;
        }

        private static void SaveExpanded(ColumnView view, GridViewState state) {
            if (view.GroupedColumns.Count == 0) return;
            // Stores group row handles, so they are only meaningful if the same grouping produces
            // the same handles on restore.
            foreach (var groupInfo in view.DataController.GroupInfo.Cast<GroupRowInfo>().Where(groupInfo => groupInfo.Expanded)) {
                state.ExpandedGroupedRowsHandles.Add(groupInfo.Handle);
            }
        }

        private static void RestoreExpanded(GridView view, GridViewState state) {
            if (ViewIsEmpty(view) || view.GroupedColumns.Count == 0) return;
            // Collapsing first makes the saved set the only expanded groups. Groups that were
            // collapsed at save time stay collapsed.
            view.CollapseAllGroups();
            // Handles that no longer exist after regrouping or reloading are skipped silently.
            foreach (var rowHandle in state.ExpandedGroupedRowsHandles.Where(view.IsValidRowHandle)) {
                view.ExpandGroupRow(rowHandle, false);
            }
        }

        /// <summary>
        /// Optional mapping applied to each saved object before it is searched for in the data
        /// source. It is useful when the list was reloaded with new instances, and without it
        /// IndexOf must find the same object.
        /// </summary>
        public GetActualObjectDelegate OnGetActualObject;

        private enum ObjectPosition {
            Current,
            Next,
            Prev
        }

        /// <summary>
        /// Resolves the data source item at, after or before the given row in visible order. For
        /// example, a focused row at visible index 4 with Next looks up visible index 5, converts
        /// it to a row handle and then to a list index. Null is returned for a missing list or
        /// view, for no neighbour, or for an index outside the list.
        /// </summary>
        private static object GetDataSourceObject(IList datasource, ColumnView view, int rowHandle, ObjectPosition position) {
            if ((datasource == null) || (view == null)) {
                return null;
            }
            int visIndex = view.GetVisibleIndex(rowHandle);
            int visIndexToFind;
            switch (position) {
                case ObjectPosition.Next:
                    visIndexToFind = view.GetNextVisibleRow(visIndex);
                    break;
                case ObjectPosition.Prev:
                    visIndexToFind = view.GetPrevVisibleRow(visIndex);
                    break;
                default:
                    visIndexToFind = visIndex;
                    break;
            }
            if (visIndexToFind == GridControl.InvalidRowHandle) {
                return null;
            }
            int handleToFind = view.GetVisibleRowHandle(visIndexToFind);
            if (handleToFind == GridControl.InvalidRowHandle) {
                return null;
            }
            int dataSourceIndex = view.GetDataSourceRowIndex(handleToFind);
            // Group rows give a negative data source index, so they yield null instead of an item.
            return ((dataSourceIndex >= 0) && (dataSourceIndex < datasource.Count)) ? datasource[dataSourceIndex] : null;
        }

        private static void SavePosition(GridView view, GridViewState state) {
            // TopRowIndex is a visible index, not a row handle, so it is reapplied as a scroll
            // position.
            state.TopRowVisibleIndex = view.TopRowIndex;
            state.SelectedRowHandle = view.FocusedRowHandle;
            var ds = view.DataSource as IList;
            if (ds != null) {
                // The objects around the focused row are recorded so that focus can land near the
                // old spot if the focused object itself disappears.
                state.CurrentObject = GetDataSourceObject(ds, view, view.FocusedRowHandle, ObjectPosition.Current);
                state.NextObject = GetDataSourceObject(ds, view, view.FocusedRowHandle, ObjectPosition.Next);
                state.PrevObject = GetDataSourceObject(ds, view, view.FocusedRowHandle, ObjectPosition.Prev);
            }
            state.HScrollPosition = view.LeftCoord;
            // The column is stored by its visible index. Restore puts focus on whatever column
            // holds that index, and only if the index is still in range.
            state.SelectedColumnIndex = view.FocusedColumn == null ? -1 : view.FocusedColumn.VisibleIndex;
            // A snapshot of the current items is kept so that restore can detect which object was
            // newly added.
            state.SetDataSource(ds);
        }

        private bool ActivateDataSourceObjectRow(GridView view, IList datasource, object dataSourceObject) {
            if (dataSourceObject == null) {
                return false;
            }
            if (OnGetActualObject != null) {
                dataSourceObject = OnGetActualObject(dataSourceObject);
            }
            // IndexOf relies on the list's own equality. An object that is no longer in the list
            // returns false, so the next candidate gets a chance.
            int ind = datasource.IndexOf(dataSourceObject);
            if (ind < 0) {
                return false;
            }
            int rowHandle = view.GetRowHandle(ind);
            if (rowHandle == GridControl.InvalidRowHandle) {
                return false;
            }
            view.FocusedRowHandle = rowHandle;
            // The row is scrolled into view only when it is not fully visible, so a row already on
            // screen keeps the current scroll.
            if (view.IsRowVisible(rowHandle) != RowVisibleState.Visible) {
                view.MakeRowVisible(rowHandle, true);
            }
            return true;
        }

        private void RestorePositionByDataSource(GridView view, GridViewState state) {
            var ds = view.DataSource as IList;
            if (ds == null) return;

            // Short-circuit chain: the first candidate that can be focused wins, in the order
            // current, next, previous.
            if (!ActivateDataSourceObjectRow(view, ds, state.CurrentObject) &&
                !ActivateDataSourceObjectRow(view, ds, state.NextObject) &&
                !ActivateDataSourceObjectRow(view, ds, state.PrevObject)) 
            {
                // Last resort is focusing the row shown at the top, which was just restored from
                // the saved TopRowIndex.
                ActivateDataSourceObjectRow(view, ds, view.GetRow(view.GetVisibleRowHandle(view.TopRowIndex)));
            }
        }
        private void RestorePosition(GridView view, GridViewState state) {
            if (ViewIsEmpty(view)) return;
            // The top row is set before focusing, so MakeRowVisible in a later step can still
            // scroll if the focused row is off screen.
            view.TopRowIndex = state.TopRowVisibleIndex;
            // If exactly one item appeared since the save, that new item gets focus ahead of the
            // previously focused one.
            object dataSourceObject = GetOnlyOneDifference(view.DataSource as IList, state.DataSource);
            if (dataSourceObject == null || !ActivateDataSourceObjectRow(view, view.DataSource as IList, dataSourceObject)) {
                // Only a negative saved handle is reapplied directly, and only if the view still
                // accepts it. Non-negative handles are always recovered through the saved data
                // objects.
                if (state.SelectedRowHandle < 0) {
                    if (view.IsValidRowHandle(state.SelectedRowHandle)) {
                        view.FocusedRowHandle = state.SelectedRowHandle;
                    } else RestorePositionByDataSource(view, state);
                } else RestorePositionByDataSource(view, state);
            }
            view.LeftCoord = state.HScrollPosition;
            // Out-of-range indexes, such as when fewer columns are visible now, leave the current
            // focused column unchanged.
            if (state.SelectedColumnIndex >= 0 && state.SelectedColumnIndex < view.VisibleColumns.Count) {
                view.FocusedColumn = view.VisibleColumns[state.SelectedColumnIndex];
            }
        }

        /// <summary>
        /// Counts items of the new list that are missing from the old set. With old {A,B} and new
        /// {A,B,C} it returns C. With new {A,B,C,D} the count is 2 and it returns null.
        /// </summary>
        private static object GetOnlyOneDifference(IList newDataSource, HashSet<object> oldDataSource) {
            if (newDataSource == null) return null;
            object dataSourceObject = null;
            int count = 0;
            foreach (var o in newDataSource) {
                if (!oldDataSource.Contains(o)) {
                    count++;
                    dataSourceObject = o;
                }
            }
            return count == 1 ? dataSourceObject : null;
        }
        #endregion

        #region Privates
        /// <summary>
        /// Single saved snapshot. Each SaveState replaces it and RestoreState clears it.
        /// </summary>
        private GridViewState savedState;
        #endregion

        #region Methods
        public void SaveState(GridView view) {
            SaveState(view, SaveModes.All);
        }

        public void SaveState(GridView view, SaveModes mode) {
            CheckView(view);
            // A fresh state is created on every save, so parts excluded by the mode are left empty
            // instead of carrying earlier values.
            savedState = new GridViewState();
            if ((mode & SaveModes.Expanded) == SaveModes.Expanded) {
                SaveExpanded(view, savedState);
            }
            if ((mode & SaveModes.Position) == SaveModes.Position) {
                SavePosition(view, savedState);
            }
        }

        public void RestoreState(GridView view) {
            RestoreState(view, SaveModes.All);
        }

        public void RestoreState(GridView view, SaveModes mode) {
            CheckView(view);
            // Restoring without a prior save, or a second time after one restore, is a silent
            // no-op.
            if (savedState == null) {
                return;
            }
            // Batching the collapse, expand and focus changes avoids repainting for each one.
            view.BeginUpdate();
            try {
                if ((mode & SaveModes.Expanded) == SaveModes.Expanded) {
                    RestoreExpanded(view, savedState);
                }
                if ((mode & SaveModes.Position) == SaveModes.Position) {
                    RestorePosition(view, savedState);
                }
            } finally {
                // Cleared in finally, so even a failed restore consumes the saved state.
                savedState = null;
                view.EndUpdate();
            }
        }
        #endregion
    }
}
