namespace jalneLio.Service.Contracts.Front.Exceptions
{
    /// <summary>
    /// Ключ сообщения детальной информации ифта (<see cref="JalneLioDetailedFaultInfo"/>).
    /// Значения в коде не названы.
    /// </summary>
    public enum JalneLioMessageKey
    {
    }
}
