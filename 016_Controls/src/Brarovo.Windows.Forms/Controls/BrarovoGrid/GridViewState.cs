/*
 * Holds a single-table grid's state: focused row, top row, horizontal scroll, selected column,
 * current and neighbouring objects, expanded group rows, and the set of data source items.
 */
using System.Collections;
using System.Collections.Generic;

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid
{
	/// <summary>
	/// Состояние однотабличного грида
	/// </summary>
	internal sealed class GridViewState
	{
		public int SelectedRowHandle { get; set; }
		public int TopRowVisibleIndex { get; set; }
		public int HScrollPosition { get; set; }

		public int SelectedColumnIndex { get; set; }


		public object CurrentObject { get; set; }
		public object PrevObject { get; set; }
		public object NextObject { get; set; }


		public List<int> ExpandedGroupedRowsHandles
		{
			get { return expandedGroupedRowsHandles; }
		}


		/// <summary>
		/// Null until SetDataSource is first called.
		/// </summary>
		public HashSet<object> DataSource
		{
			get { return dataSource; }
		}

		public void SetDataSource(IEnumerable source)
		{
			// Replaces the set on each call; a null source gives an empty set, and duplicate items
			// are kept once.
			dataSource = new HashSet<object>();

			if (source != null)
			{
				foreach (var item in source)
				{
					dataSource.Add(item);
				}
			}
		}

		private readonly List<int> expandedGroupedRowsHandles = new List<int>();
		private HashSet<object> dataSource;
	}
}
