/*
 * Checks service contracts end to end. OverWcf hosts a service on a free loopback port and calls
 * it through a ChannelFactory over BasicHttpBinding, so data and faults pass through real WCF
 * serialization. The tests cover card import, authorization, payment and an unknown-card fault;
 * credentials per known id or an error code; a derived fault's serializer round trip; and Mask
 * examples.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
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
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Port 0 lets the system choose a free port; the listener is stopped to release it
            // before the host binds the same number.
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
                // Abort drops the channel without a closing exchange. Being in finally, the host
                // is closed even when an assertion inside call throws, which releases the port.
                factory.Abort();
                host.Close();
            }
        }

        [Fact]
        public void CardService_AuthorizesByCardFromTerminal_PaysWithBonuses_ReadsTheBalanceBack_AndFaultsAnUnknownCard()
        {
            OverWcf<IJalneLioService>(new CardService(), service =>
            {
                Assert.Equal(1, service.ImportGuestsByCard(Organization, new List<JalneLioImportGuestInfo>
                {
                    new JalneLioImportGuestInfo { MagnetCardNumber = "7001", MagnetCardTrack = "7001", Balance = 500m }
                }).Imported);

                var info = service.AuthorizeUserFromTerminal("7001", UserSearchScope.MagnetCard, Organization, Guid.NewGuid(), "cashier");
                Assert.Equal("7001", info.CardExternalId);
                Assert.Equal(CardIdType.MagnetCard, info.CardExternalIdType);
                Assert.Equal(500m, info.CurrentBalance);

                // Paying 150.5 out of the 500 balance echoes the sum; the card then has a single
                // wallet.
                var paid = service.Pay(new JalneLioRequestInfo
                {
                    CardExternalId = "7001",
                    CardExternalIdType = CardIdType.MagnetCard,
                    OrganizationExternalId = Organization,
                    Sum = 150.5m
                });
                Assert.Equal(150.5m, paid.Sum);
                Assert.Single(service.GetUserWallets("7001", UserSearchScope.MagnetCard, Organization));

                // Card 7009 was never imported, so the call is expected to fail with a typed fault
                // whose detail reports the guest as not found.
                var unknown = Assert.Throws<FaultException<JalneLioServiceFault>>(
                    () => service.AuthorizeUserFromTerminal("7009", UserSearchScope.MagnetCard, Organization, Guid.NewGuid(), "cashier"));
                Assert.Equal(JalneLioFaultReason.GuestNotFound, unknown.Detail.FaultReason);
            });
        }

        [Fact]
        public void FaultTypes_SurviveTheDataContractRoundTrip()
        {
            // Declared for the base fault type with the derived type as a known type, so the
            // derived instance is written and read back as itself.
            var serializer = new DataContractSerializer(typeof(JalneLioServiceFault), new[] { typeof(JalneLioServiceCardIssueLevelFault) });
            var stream = new MemoryStream();
            // The nested initializers call indexers on the dictionaries the fault already holds,
            // so those properties must be non-null right after construction.
            serializer.WriteObject(stream, new JalneLioServiceCardIssueLevelFault
            {
                Message = "low", FaultReason = JalneLioFaultReason.NotEnoughBalance, CardIssueLevel = 100m, UserBalance = 40m,
                DetailedInfo = new JalneLioDetailedFaultInfo { SingleMessages = { ["card"] = "7001" }, MultipleMessages = { ["ids"] = new List<string> { "a", "b" } } }
            });
            stream.Position = 0;
            var back = (JalneLioServiceCardIssueLevelFault)serializer.ReadObject(stream);
            // The list is joined to "a,b" so all six values compare in one array.
            Assert.Equal(new object[] { "low", JalneLioFaultReason.NotEnoughBalance, 100m, 40m, "7001", "a,b" }, new object[] { back.Message, back.FaultReason,
                back.CardIssueLevel, back.UserBalance, back.DetailedInfo.SingleMessages["card"], string.Join(",", back.DetailedInfo.MultipleMessages["ids"]) });
        }

        [Fact]
        public void ConfigurationService_Reconnect_GivesNewCredentialsPerCrmId_OrTheErrorCode()
        {
            OverWcf<IConfigurationService>(new ConfigurationService(new[] { "crm-1", "crm-2" }), service =>
            {
                Func<string[], MidaRex1GeneratedCredentials> reconnect =
                    ids => service.Reconnect(new MidaRex1CredentialsRequest(ids.Select(id => new OrganizationRequestInfo(id)).ToArray()));

                // Both ids are known: no error, credentials in request order, and each has a
                // non-empty password.
                var first = reconnect(new[] { "crm-1", "crm-2" });
                Assert.Null(first.Error);
                Assert.Equal(new[] { "crm-1", "crm-2" }, first.RestaurantCredentials.Select(c => c.CrmId));
                Assert.All(first.RestaurantCredentials, c => Assert.False(string.IsNullOrEmpty(c.Password)));

                // One unknown id fails the whole request: an error code, a message naming crm-9,
                // and no credentials even for crm-1.
                var unknown = reconnect(new[] { "crm-1", "crm-9" });
                Assert.Equal(ErrorCode.NoOrganizationFoundByCrmId, unknown.Error);
                Assert.Contains("crm-9", unknown.ErrorMessage);
                Assert.Null(unknown.RestaurantCredentials);
            });
        }

        /// <summary>
        /// Examples: 3 characters stay as they are. 10 characters keep 3 at each end around 4
        /// stars, 11 keep 3 around 5 stars, and 20 keep 4 around 12 stars.
        /// </summary>
        [Theory]
        [InlineData("abc", "abc")]
        [InlineData("1234567890", "123****890")]
        [InlineData("79161234567", "791*****567")]
        [InlineData("12345678901234567890", "1234************7890")]
        public void UtilMask_HidesTheMiddle_KeepingAtMostFourCharactersAtEachEnd(string value, string masked)
        {
            Assert.Equal(masked, value.Mask());
            // The request's text shows the masked id in place of the raw one.
            Assert.Contains("externalId:" + masked + ",", new JalneLioExternalIdBindingRequest { ExternalId = value }.ToString());
        }
    }
}
