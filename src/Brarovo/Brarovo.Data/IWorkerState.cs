namespace Brarovo.Data
{
    /// <summary>
    /// Состояние фоновой работы, которую пользователь может отменить
    /// </summary>
    public interface IWorkerState
    {
        /// <summary>Пользователь просит прервать работу</summary>
        bool CancellationPending { get; }
    }
}
