namespace Brarovo.Common.ChildWindow
{
    /// <summary>
    /// Чем кончилась попытка закрыть дочернее окно
    /// </summary>
    public enum CloseDecision
    {
        /// <summary>Окно закрыто</summary>
        OK,

        /// <summary>Пользователь оставил окно открытым</summary>
        Cancel
    }
}
