namespace Brarovo.Framework.Rpc
{
    /// <summary>
    /// Подготовленный вызов метода сервиса
    /// </summary>
    public interface IServiceMethodCall
    {
        /// <summary>
        /// Выполнить вызов и дождаться результата; ошибка сервера - <see cref="ServerException"/>
        /// </summary>
        object CallSync();
    }
}
