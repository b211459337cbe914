namespace Brarovo.Data
{
    /// <summary>
    /// Клиенты сервисов сервера бэк-офиса. Каждый сервис - свойство этого класса (в своём файле partial-класса),
    /// возвращающее класс с вызовами <see cref="Brarovo.Framework.Rpc.Caller.RemoteMethodCaller"/> по методам
    /// сервиса, как сервисы доставки (<see cref="DeliveryServiceClientFactory"/>).
    /// </summary>
    public static partial class ServiceClientFactory
    {
    }
}
