namespace Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGridClipboard
{
    /// <summary>
    ///     Класс с информацие для событий, связанных с буфером обмена
    /// </summary>
    public class BrarovoClipboardOperationInfo
    {
        private bool cancel;

        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }

        public object Item { get; set; }
        public BrarovoClipboardOperationType OperationType { get; set; }

        public BrarovoClipboardOperationInfo(BrarovoClipboardOperationType operationType)
        {
            OperationType = operationType;
        }
    }

    /// <summary>
    ///     Класс для перехвата событий о копировании/вырезании/вставке с более точными координатами
    ///     Наследуется от BrarovoClipboardOperationInfo т.к. требуется зачастую получить и item
    /// </summary>
    public class BrarovoClipboardOperationInfoCell : BrarovoClipboardOperationInfo
    {
        public int FocusedRowHandle { get; set; }
        public DevExpress.XtraGrid.Columns.GridColumn FocusedColumn { get; set; }

        public BrarovoClipboardOperationInfoCell(BrarovoClipboardOperationType operationType)
            : base(operationType)
        {
        }
    }
}
