using Brarovo.Framework.Common;

namespace Brarovo.Framework.Rpc
{
    /// <summary>
    /// Ошибка, которую сервер вернул на вызов метода
    /// </summary>
    public class ServerException : BrarovoException
    {
        public ServerException(string message)
            : base(message)
        {
        }
    }
}
