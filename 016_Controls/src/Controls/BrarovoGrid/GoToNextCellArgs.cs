using System;
using DevExpress.XtraGrid.Columns;

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid
{
    public class GoToNextCellArgs : EventArgs
    {
        public GridColumn Column;
        public bool Handled;
        public int RowHandle;
        public bool Stop;

        /// <summary>
        ///     Сообщает, остановились ли мы на ячейке, или нужно пропустить ее
        /// </summary>
        /// <param name="rowHandle">Новый хендл строки</param>
        /// <param name="column">Какую колонку фокусируем</param>
        /// <param name="stop">Остановились ли мы на ячейке</param>
        /// <param name="handled">Был ли обработан уже переход</param>
        public GoToNextCellArgs(int rowHandle, GridColumn column, bool stop, bool handled)
        {
            RowHandle = rowHandle;
            Column = column;
            Stop = stop;
            Handled = handled;
        }
    }
}
