/*
 * Hosts each contract implementation on a real WCF endpoint on the loopback address and calls it
 * through a client channel, so results and faults are checked after they cross the wire. OverWcf
 * finds a free port, opens the host there and hands the test a channel. Its finally block tears
 * down both the factory and the host, even when an assertion fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using ContractServices;
using jalneLio.Service.Contracts.Front;
using jalneLio.Service.Contracts.Front.Data;
using jalneLio.Service.Contracts.Front.Data.Guests;
using jalneLio.Service.Contracts.Front.Exceptions;
using Quarimex.BackOffice.Contracts;
using Quarimex.BackOffice.Contracts.Data;
using Xunit;
using ErrorCode = Quarimex.BackOffice.Contracts.Data.MidaRex1GeneratedCredentials.ErrorCode;
using CardIdType = jalneLio.Service.Contracts.Front.Data.JalneLioExternalIdType;

namespace Brarovo.Tests
{
    /// <summary>Контракты сервиса карт (015) и сервиса конфигурации (017) через настоящий канал WCF на 127.0.0.1.</summary>
    public class ContractServicesTests
    {
        private const string Organization = "org-1";

        /// <summary>Поднимает сервис на свободном порту, вызывает его через ChannelFactory и закрывает.</summary>
        private static void OverWcf<TContract>(TContract service, Action<TContract> call)
        {
            // Port 0 lets the OS choose a free port. The listener is stopped at once so the host
            // can take that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var host = ContractServiceHost.Open(service, port);
            var factory = new ChannelFactory<TContract>(new BasicHttpBinding(), host.Description.Endpoints[0].Address);
            try
            {
                call(factory.CreateChannel());
            }
            finally
            {
                // Abort ends the factory without a graceful close, so cleanup doesn't fail on a
                // channel faulted by an expected fault. The host is closed either way.
                factory.Abort();
                host.Close();
            }
        }

        [Fact]
        public void CardService_AuthorizesAnIssuedCard_AndAnUnknownCardReachesTheCallerAsTheContractsFault()
        {
            OverWcf<IJalneLioService>(new CardService(), service =>
            {
                // Imports a guest whose card number and track are both 7001, with a balance of
                // 500, then authorizes by that card. The unimported number 7009 must reach the
                // caller as the typed fault with GuestNotFound.
                service.ImportGuestsByCard(Organization, new List<JalneLioImportGuestInfo>
                {
                    new JalneLioImportGuestInfo { MagnetCardNumber = "7001", MagnetCardTrack = "7001", Balance = 500m }
                });

                var info = service.AuthorizeUserFromTerminal("7001", UserSearchScope.MagnetCard, Organization, Guid.NewGuid(), "cashier");
                var unknown = Assert.Throws<FaultException<JalneLioServiceFault>>(
                    () => service.AuthorizeUserFromTerminal("7009", UserSearchScope.MagnetCard, Organization, Guid.NewGuid(), "cashier"));

                Assert.Equal(new object[] { "7001", CardIdType.MagnetCard, 500m }, new object[] { info.CardExternalId, info.CardExternalIdType, info.CurrentBalance });
                Assert.Equal(JalneLioFaultReason.GuestNotFound, unknown.Detail.FaultReason);
            });
        }

        [Fact]
        public void ConfigurationService_Reconnect_GivesCredentialsPerCrmId_OrItsErrorCode()
        {
            OverWcf<IConfigurationService>(new ConfigurationService(new[] { "crm-1" }), service =>
            {
                // Wraps one CRM id in a request. The service knows only crm-1, so crm-9 comes back
                // as an error code on the result rather than as a fault.
                Func<string, MidaRex1GeneratedCredentials> reconnect =
                    id => service.Reconnect(new MidaRex1CredentialsRequest(new[] { new OrganizationRequestInfo(id) }));

                var known = reconnect("crm-1");
                var unknown = reconnect("crm-9");

                Assert.Equal(new[] { "crm-1" }, known.RestaurantCredentials.Select(c => c.CrmId));
                Assert.Equal(ErrorCode.NoOrganizationFoundByCrmId, unknown.Error);
            });
        }
    }
}
