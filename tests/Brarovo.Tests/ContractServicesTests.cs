using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Brarovo.Data;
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
using ProductIdType = Brarovo.Data.JalneLioExternalIdType;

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
                factory.Abort();
                host.Close();
            }
        }

        private static void IssueCards(IJalneLioService service, params JalneLioImportGuestInfo[] guests)
        {
            var result = service.ImportGuestsByCard(Organization, guests.ToList());
            Assert.Equal(guests.Length, result.Imported);
        }

        [Fact]
        public void CardService_AuthorizesByCardFromTerminal_PaysWithBonuses_AndReadsTheBalanceBack()
        {
            OverWcf<IJalneLioService>(new CardService(), service =>
            {
                IssueCards(service,
                    new JalneLioImportGuestInfo { MagnetCardNumber = "7001", MagnetCardTrack = "7001", Balance = 500m },
                    new JalneLioImportGuestInfo { MagnetCardNumber = "7002", MagnetCardTrack = "7002", Balance = 40m });

                var info = service.AuthorizeUserFromTerminal("7001", UserSearchScope.MagnetCard, Organization, Guid.NewGuid(), "cashier");
                Assert.Equal("7001", info.CardExternalId);
                Assert.Equal(CardIdType.MagnetCard, info.CardExternalIdType);
                Assert.Equal(500m, info.CurrentBalance);

                var paid = service.Pay(new JalneLioRequestInfo
                {
                    CardExternalId = "7001",
                    CardExternalIdType = ProductIdType.MAGNET_CARD.ToCardServiceIdType(),
                    OrganizationExternalId = Organization,
                    Sum = 150.5m
                });
                Assert.Equal(150.5m, paid.Sum);
                Assert.NotEqual(Guid.Empty, paid.OperationId);

                Assert.Equal(349.5m, service.GetUserWallets("7001", UserSearchScope.MagnetCard, Organization).Single().Balance);
                Assert.Equal(40m, service.GetUserWallets("7002", UserSearchScope.MagnetCard, Organization).Single().Balance);
            });
        }

        [Fact]
        public void CardService_AnswersAnUnknownCardAndAnOverdraftWithTheContractFault()
        {
            OverWcf<IJalneLioService>(new CardService(), service =>
            {
                IssueCards(service, new JalneLioImportGuestInfo { MagnetCardNumber = "7001", MagnetCardTrack = "7001", Balance = 100m });

                var unknown = Assert.Throws<FaultException<JalneLioServiceFault>>(
                    () => service.AuthorizeUserFromTerminal("7001000999", UserSearchScope.MagnetCard, Organization, Guid.NewGuid(), "cashier"));
                Assert.Equal(JalneLioFaultReason.GuestNotFound, unknown.Detail.FaultReason);
                Assert.Contains("700****999", unknown.Detail.Message);

                var overdraft = Assert.Throws<FaultException<JalneLioServiceFault>>(() => service.Pay(new JalneLioRequestInfo
                {
                    CardExternalId = "7001",
                    CardExternalIdType = CardIdType.MagnetCard,
                    OrganizationExternalId = Organization,
                    Sum = 100.01m
                }));
                Assert.Equal(JalneLioFaultReason.NotEnoughBalance, overdraft.Detail.FaultReason);
                Assert.Equal(100m, service.GetUserWallets("7001", UserSearchScope.MagnetCard, Organization).Single().Balance);
            });
        }

        [Fact]
        public void ConfigurationService_Reconnect_GivesNewCredentialsPerCrmId_OrTheErrorCode()
        {
            OverWcf<IConfigurationService>(new ConfigurationService(new[] { "crm-1", "crm-2" }), service =>
            {
                Func<string[], MidaRex1GeneratedCredentials> reconnect =
                    ids => service.Reconnect(new MidaRex1CredentialsRequest(ids.Select(id => new OrganizationRequestInfo(id)).ToArray()));

                var first = reconnect(new[] { "crm-1", "crm-2" });
                Assert.Null(first.Error);
                Assert.Equal(new[] { "crm-1", "crm-2" }, first.RestaurantCredentials.Select(c => c.CrmId));
                Assert.All(first.RestaurantCredentials, c => Assert.False(string.IsNullOrEmpty(c.Password)));
                Assert.NotEqual(first.RestaurantCredentials[0].Password, reconnect(new[] { "crm-1" }).RestaurantCredentials[0].Password);

                var unknown = reconnect(new[] { "crm-1", "crm-9" });
                Assert.Equal(ErrorCode.NoOrganizationFoundByCrmId, unknown.Error);
                Assert.Contains("crm-9", unknown.ErrorMessage);
                Assert.Null(unknown.RestaurantCredentials);

                Assert.Equal(ErrorCode.CrmIdNotSet, reconnect(new[] { "" }).Error);
            });
        }

        [Theory]
        [InlineData("abc", "abc")]
        [InlineData("1234567890", "123****890")]
        [InlineData("79161234567", "791*****567")]
        [InlineData("12345678901234567890", "1234************7890")]
        public void UtilMask_HidesTheMiddle_KeepingAtMostFourCharactersAtEachEnd(string value, string masked)
        {
            Assert.Equal(masked, value.Mask());
            Assert.Contains("externalId:" + masked + ",", new JalneLioExternalIdBindingRequest { ExternalId = value }.ToString());
        }

        [Theory]
        [InlineData(ProductIdType.PHONE, CardIdType.Phone)]
        [InlineData(ProductIdType.MAGNET_CARD, CardIdType.MagnetCard)]
        [InlineData(ProductIdType.BARCODE, CardIdType.Barcode)]
        [InlineData(ProductIdType.ID, CardIdType.Id)]
        public void ProductExternalIdType_MapsToTheContractTypeByName_NotByNumber(ProductIdType type, CardIdType expected)
        {
            Assert.Equal(expected, type.ToCardServiceIdType());
        }
    }
}
