namespace Brarovo.Windows.Forms.Helper
{
    /// <summary>
    /// Контрол, который может запретить своё закрытие (например, спросив о несохранённых данных)
    /// </summary>
    public interface ICheckForClose
    {
        /// <summary>
        /// Можно ли закрыть
        /// </summary>
        bool CheckForClose();
    }
}
