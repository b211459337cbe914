namespace Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGridClipboard
{
    public interface IDataRowWithEmptyCheck
    {
        /// <summary>
        /// Проверка - пустая ли запись. 
        /// </summary>
        bool IsEmptyRow { get; }
    }
}
