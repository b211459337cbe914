/*
 * Banded grid column with per-column clipboard permissions, an extra data identifier and an
 * enter-selection flag, exposed to clipboard code through IBrarovoGridClipboardColumn.
 */
using System.ComponentModel;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;

using Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGridClipboard;

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid
{
    public class BrarovoBandedGridColumn : BandedGridColumn, IBrarovoGridClipboardColumn
    {
        [Category("Brarovo properties")]
        public string BoundedDataId { get; set; }

        /// <summary>
        /// Copy, paste and select-all-on-enter all start as true, so a new column takes part in the
        /// clipboard unless it is turned off.
        /// </summary>
        private bool allowCopy = true;

        [Category("Brarovo properties")]
        [DefaultValue(true)]
        public bool AllowCopy {
            get { return allowCopy; }
            set { allowCopy = value; }
        }

        private bool allowPaste = true;

        [Category("Brarovo properties")]
        [DefaultValue(true)]
        public bool AllowPaste {
            get { return allowPaste; }
            set { allowPaste = value; }
        }

        private bool selectAllOnEnter = true;

        [Category("Brarovo properties")]
        public bool SelectAllOnEnter {
            get { return selectAllOnEnter; }
            set { selectAllOnEnter = value; }
        }

        /// <summary>
        /// Returns the column itself, so code holding only the interface can reach the grid column.
        /// </summary>
        public GridColumn Column {
            get { return this; }
        }
    }
}
