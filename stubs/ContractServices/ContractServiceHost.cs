// Part of the stand-ins for the jalneLio card service and the Quarimex configuration service (servers that can't be
// had): opens a stand-in as a WCF service on 127.0.0.1, the way the real servers are reached over their contracts.
using System;
using System.ServiceModel;

namespace ContractServices
{
    /// <summary>
    /// Хост стенд-ина: WCF-сервис по контракту на http://127.0.0.1:порт/имя контракта (BasicHttpBinding)
    /// </summary>
    public static class ContractServiceHost
    {
        /// <summary>
        /// Открывает сервис <paramref name="service"/> по контракту <typeparamref name="TContract"/> на порту <paramref name="port"/>;
        /// адрес - <c>host.Description.Endpoints[0].Address</c>
        /// </summary>
        public static ServiceHost Open<TContract>(TContract service, int port)
        {
            var host = new ServiceHost(service, new Uri(string.Format("http://127.0.0.1:{0}/{1}", port, typeof(TContract).Name)));
            host.AddServiceEndpoint(typeof(TContract), new BasicHttpBinding(), "");
            host.Open();
            return host;
        }
    }
}
