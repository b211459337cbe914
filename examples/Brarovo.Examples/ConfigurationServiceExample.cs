/*
 * Opens a local WCF host for the configuration contract, using the organizations listed in app
 * settings. It calls Reconnect once for all CRM IDs from the command line, then prints either the
 * returned passwords or the service's error. Exit codes are 2 without arguments, 1 when the answer
 * carries an error and 0 otherwise, and the factory and host are torn down in finally.
 */
using System;
using System.Linq;
using System.ServiceModel;
using ContractServices;
using Quarimex.BackOffice.Contracts;
using Quarimex.BackOffice.Contracts.Data;

namespace Brarovo.Examples
{
    /// <summary>
    /// Контракт сервиса конфигурации Quarimex (017), как его вызывает настройка подключения к midaRex.1:
    /// <c>ConfigurationService CRM_ID...</c>. Поднимает стенд-ин сервиса на 127.0.0.1 (порт <c>ConfigurationServicePort</c>
    /// из App.config; известные серверу организации - <c>QuarimexOrganizations</c>) и вызывает через канал WCF
    /// <c>Reconnect</c> для CRM_ID. Печатает выданные пароли или код ошибки сервиса (код выхода 1).
    /// </summary>
    public static class ConfigurationServiceExample
    {
        public static int Run(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: ConfigurationService CRM_ID [CRM_ID ...]");
                return 2;
            }
            var settings = System.Configuration.ConfigurationManager.AppSettings;
            // A comma-separated list with empty entries removed and spaces trimmed, so "a, b,,c"
            // gives a, b and c. The sequence is lazy and is re-evaluated each time the service
            // enumerates it.
            var organizations = settings["QuarimexOrganizations"].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(id => id.Trim());

            var host = ContractServiceHost.Open<IConfigurationService>(new ConfigurationService(organizations), int.Parse(settings["ConfigurationServicePort"]));
            var factory = new ChannelFactory<IConfigurationService>(new BasicHttpBinding(), host.Description.Endpoints[0].Address);
            try
            {
                Console.WriteLine("configuration service at {0}", factory.Endpoint.Address);
                var service = factory.CreateChannel();
                // One request holds an OrganizationRequestInfo for each CRM ID, in argument order.
                var answer = service.Reconnect(new MidaRex1CredentialsRequest(args.Select(id => new OrganizationRequestInfo(id)).ToArray()));
                if (answer.Error.HasValue)
                {
                    // The error is printed twice: once by name, and once through the D format as
                    // its numeric enum value.
                    Console.WriteLine("reconnect failed: error {0} ({1:D}): {2}", answer.Error.Value, answer.Error.Value, answer.ErrorMessage);
                    return 1;
                }
                Console.WriteLine("reconnected, new credentials:");
                foreach (var credentials in answer.RestaurantCredentials)
                {
                    Console.WriteLine("  {0}: password {1}", credentials.CrmId, credentials.Password);
                }
                return 0;
            }
            finally
            {
                factory.Abort();
                host.Close();
            }
        }
    }
}
