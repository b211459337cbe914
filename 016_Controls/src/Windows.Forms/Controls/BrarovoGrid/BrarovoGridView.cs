using System;
using System.ComponentModel;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Printing;

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid
{
    /// <summary>
    /// Табличное представление грида Ресто: разрешения встроенных Copy/Cut/Paste, событие смены записи в фокусе,
    /// колонки <see cref="BrarovoGridColumn"/>, своя печать и обновление данных с показом снимка грида
    /// (близнец <see cref="BrarovoBandedGridView"/>)
    /// </summary>
    public class BrarovoGridView : GridView
    {
        public BrarovoGridView()
        {
            FocusedRowChanged += BrarovoGridView_FocusedRowChanged;
            ColumnFilterChanged += BrarovoGridView_ColumnFilterChanged;
        }

        #region Properties

        private bool allowCopy;

        /// <summary>
        /// Метод записи данных из таблицы в буфер обмена
        /// </summary>
        [Browsable(true)]
        [Category("Brarovo properties")]
        [DefaultValue(false)]
        [Description("Разрешена встроеннная операция Copy")]
        public bool AllowCopy
        {
            get { return allowCopy; }
            set { allowCopy = value; }
        }

        private bool allowPaste;

        /// <summary>
        /// Запись данных из буфера обмена в таблицу
        /// </summary>
        [Browsable(true)]
        [Category("Brarovo properties")]
        [DefaultValue(false)]
        [Description("Разрешена встроеннная операция Paste")]
        public bool AllowPaste
        {
            get { return allowPaste; }
            set { allowPaste = value; }
        }

        private bool allowCut;

        /// <summary>
        /// Удаление данных из таблицы и запись их в буфер обмена
        /// </summary>
        [Browsable(true)]
        [Category("Brarovo properties")]
        [DefaultValue(false)]
        [Description("Разрешена встроеннная операция Cut")]
        public bool AllowCut
        {
            get { return allowCut; }
            set { allowCut = value; }
        }

        #endregion Properties

        public bool IsValidDataRow(int rowHandle)
        {
            return IsValidRowHandle(rowHandle) && IsDataRow(rowHandle);
        }

        public bool IsValidFocusedDataRow()
        {
            return IsValidDataRow(FocusedRowHandle);
        }

        #region Data update with caching

        /// <summary>
        /// Начать обновление данных; пока оно идёт, грид с CacheVisualStateDuringUpdate рисует свой снимок
        /// </summary>
        public void BeginDataUpdateWithCaching()
        {
            var grid = GridControl as BrarovoGrid;
            if (grid != null)
                grid.SaveGraphicalState();
            BeginDataUpdate();
        }

        /// <summary>
        /// Закончить обновление данных, начатое <see cref="BeginDataUpdateWithCaching"/>, и убрать снимок
        /// </summary>
        public void EndDataUpdateWithCaching()
        {
            EndDataUpdate();
            var grid = GridControl as BrarovoGrid;
            if (grid != null)
            {
                grid.ClearGraphicalState();
                grid.Invalidate();
            }
        }

        #endregion

        #region Overrided Methods

        /// <summary>
        /// Создать коллекцию колонок Ресто
        /// </summary>
        protected override GridColumnCollection CreateColumnCollection()
        {
            return new BrarovoGridColumnCollection(this);
        }

        protected override BaseViewPrintInfo CreatePrintInfoInstance(PrintInfoArgs args)
        {
            return new BrarovoGridViewPrintInfo(args);
        }

        #endregion Overrided Methods

        #region Event handling

        private object currentFocusedDataRecord;

        public event EventHandler<FocusedDataRecordChangedEventArgs> FocusedDataRecordChanged;

        /// <summary>
        /// Оформление ячейки после того, как его задал грид (BrarovoGrid): экран дополняет или меняет его
        /// </summary>
        public event RowCellStyleEventHandler AfterRowCellStyle;

        public void RaiseFocusedDataRecordChanged(FocusedDataRecordChangedEventArgs e)
        {
            EventHandler<FocusedDataRecordChangedEventArgs> handler = FocusedDataRecordChanged;
            if (handler != null) handler(this, e);
        }

        public void RaiseAfterRowCellStyle(RowCellStyleEventArgs e)
        {
            RowCellStyleEventHandler handler = AfterRowCellStyle;
            if (handler != null) handler(this, e);
        }

        private void UpdateCurrentFocusedDataRecord(object record)
        {
            currentFocusedDataRecord = record;
        }

        #endregion

        #region Event listeners

        private void BrarovoGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            this.CheckChangeFocusedDataRecord(GetFocusedRow(), currentFocusedDataRecord, e.FocusedRowHandle, e.PrevFocusedRowHandle, RaiseFocusedDataRecordChanged, UpdateCurrentFocusedDataRecord);
        }

        private void BrarovoGridView_ColumnFilterChanged(object sender, EventArgs eventArgs)
        {
            this.CheckChangeFocusedDataRecord(GetFocusedRow(), currentFocusedDataRecord, FocusedRowHandle, FocusedRowHandle, RaiseFocusedDataRecordChanged, UpdateCurrentFocusedDataRecord);
        }

        #endregion
    }
}
