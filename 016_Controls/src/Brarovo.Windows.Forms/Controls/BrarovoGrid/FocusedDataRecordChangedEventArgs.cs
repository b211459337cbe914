/*
 * Event data for a change of the focused record, carrying the new and previous record objects and
 * their row handles. All values are fixed at construction and exposed read-only.
 */
using System;

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid
{
	public class FocusedDataRecordChangedEventArgs : EventArgs
	{
		private readonly object focusedDataRecord;
		private readonly object prevFocusedDataRecord;
		private readonly int focusedRowHandle;
		private readonly int prevFocusedRowHandle;

		/// <summary>
		/// For a change with no known predecessor: the previous record is null and the previous
		/// handle is -1.
		/// </summary>
		public FocusedDataRecordChangedEventArgs(object focusedDataRecord, int focusedRowHandle)
			: this(focusedDataRecord, null, focusedRowHandle, -1)
		{
		}


		public FocusedDataRecordChangedEventArgs(object focusedDataRecord, object prevFocusedDataRecord, int focusedRowHandle, int prevFocusedRowHandle)
		{
			this.focusedDataRecord = focusedDataRecord;
			this.prevFocusedDataRecord = prevFocusedDataRecord;

			this.focusedRowHandle = focusedRowHandle;
			this.prevFocusedRowHandle = prevFocusedRowHandle;
		}


		public object FocusedDataRecord
		{
			get { return focusedDataRecord; }
		}

		public object PrevFocusedDataRecord
		{
			get { return prevFocusedDataRecord; }
		}

		public int FocusedRowHandle
		{
			get { return focusedRowHandle; }
		}

		public int PrevFocusedRowHandle
		{
			get { return prevFocusedRowHandle; }
		}
	}
}
