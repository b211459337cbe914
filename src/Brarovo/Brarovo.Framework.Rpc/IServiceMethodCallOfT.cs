namespace Brarovo.Framework.Rpc
{
    /// <summary>
    /// Подготовленный вызов метода сервиса с результатом типа T
    /// </summary>
    public interface IServiceMethodCall<T> : IServiceMethodCall
    {
        /// <summary>
        /// Выполнить вызов и дождаться результата; ошибка сервера - <see cref="ServerException"/>
        /// </summary>
        new T CallSync();
    }
}
