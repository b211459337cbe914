using System;

namespace Brarovo.Framework.Rpc
{
    /// <summary>
    /// Обработчик ошибки асинхронного вызова сервера; asyncState - состояние, переданное при вызове
    /// </summary>
    public delegate void AsyncErrorHandler(Exception exception, object asyncState);
}
