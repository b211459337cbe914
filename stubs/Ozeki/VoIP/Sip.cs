// Stand-in for the SIP parts of Ozeki.VoIP of the Ozeki VoIP SIP SDK: SIP addresses, the account and the settings of a
// phone line, and the source identifier that tells whether an incoming INVITE is meant for a line.
using System;
using System.Collections.Generic;
using System.Linq;
using Ozeki.Network;

namespace Ozeki.VoIP
{
    /// <summary>SIP-адрес sip:user@host:port;param=value</summary>
    public class SIPAddress
    {
        readonly SortedDictionary<string, string> parameters = new SortedDictionary<string, string>();

        public SIPAddress(string userName, string host, int port)
        {
            UserName = userName;
            Host = host;
            Port = port;
        }

        public string UserName { get; set; }

        public string Host { get; private set; }

        public int Port { get; private set; }

        public string GetParam(string name)
        {
            string value;
            return parameters.TryGetValue(name, out value) ? value : null;
        }

        public void SetParam(string name, string value)
        {
            parameters[name] = value;
        }

        /// <summary>Тот же контакт: пользователь, хост, порт и параметры совпадают</summary>
        public bool ContactCompare(SIPAddress other)
        {
            return other != null && UserName == other.UserName
                   && string.Equals(Host, other.Host, StringComparison.OrdinalIgnoreCase) && Port == other.Port
                   && parameters.SequenceEqual(other.parameters);
        }

        public override string ToString()
        {
            return string.Format("sip:{0}@{1}:{2}", UserName, Host, Port)
                   + string.Concat(parameters.Select(p => ";" + p.Key + "=" + p.Value));
        }
    }

    /// <summary>Учётная запись на SIP-сервере</summary>
    public class SIPAccount
    {
        public SIPAccount(string displayName, string userName, string password, string domainServerHost, int domainServerPort)
        {
            DisplayName = displayName;
            UserName = userName;
            Password = password;
            DomainServerHost = domainServerHost;
            DomainServerPort = domainServerPort;
        }

        public string DisplayName { get; private set; }

        public string UserName { get; private set; }

        public string Password { get; private set; }

        public string DomainServerHost { get; private set; }

        public int DomainServerPort { get; private set; }
    }

    public enum KeepAliveMode
    {
        NoKeepAlive,
        KeepAliveRegister,
        KeepAliveOptions
    }

    /// <summary>Настройки телефонной линии</summary>
    public class PhoneLineConfiguration
    {
        public PhoneLineConfiguration(SIPAccount account)
        {
            SIPAccount = account;
        }

        public SIPAccount SIPAccount { get; private set; }

        public NatConfiguration NatConfig { get; set; }

        public KeepAliveMode KeepAliveMode { get; set; }

        /// <summary>Опознаёт входящие INVITE линии; без него линия сравнивает свой контакт с адресом запроса</summary>
        public ISourceIdentifier SourceIdentifier { get; set; }
    }

    /// <summary>Сведения об экземпляре агента (линии), который получил запрос</summary>
    public class SIPUAInstanceInfo
    {
        public SIPUAInstanceInfo(SIPAddress contact)
        {
            Contact = contact;
        }

        public SIPAddress Contact { get; private set; }
    }

    /// <summary>Сведения о полученном запросе</summary>
    public class SIPRequestInfo
    {
        public SIPRequestInfo(SIPAddress requestUri)
        {
            RequestURI = requestUri;
        }

        public SIPAddress RequestURI { get; private set; }
    }

    /// <summary>Решает, адресован ли запрос данному экземпляру агента</summary>
    public interface ISourceIdentifier
    {
        bool Identify(SIPUAInstanceInfo instanceInfo, SIPRequestInfo info);
    }
}
