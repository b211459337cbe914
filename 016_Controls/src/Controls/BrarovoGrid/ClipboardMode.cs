namespace Brarovo.Windows.Forms.Controls.BrarovoGrid
{
    public enum ClipboardMode
    {
        /// <summary>
        /// Режим работы со всей строкой.
        /// </summary>
        Row,

        /// <summary>
        /// Режим работы с ячейкой строки.
        /// </summary>
        Cell
    }
}
