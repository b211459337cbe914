namespace Brarovo.Windows.Forms.Controls.BrarovoGrid
{
    public interface IBrarovoGridRow
    {
        /// <summary>
        /// Пустая ли запись в гриде.
        /// </summary>
        bool IsEmptyRecord { get; }
    }
}
