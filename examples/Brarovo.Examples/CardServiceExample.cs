/*
 * Runs the card-service contract end to end in one process. It hosts a CardService instance on the
 * configured port, opens a WCF channel to it and calls the contract in the order a terminal would:
 * it imports the issued cards with their balances, authorizes the guest by card, pays with bonuses
 * and lists the wallets. Exit code 2 means bad arguments, 1 a service fault and 0 success; other
 * exceptions propagate once the channel and host are shut down.
 */
using System;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using Brarovo.Data;
using ContractServices;
using jalneLio.Service.Contracts.Front;
using jalneLio.Service.Contracts.Front.Data;
using jalneLio.Service.Contracts.Front.Data.Guests;
using jalneLio.Service.Contracts.Front.Exceptions;
using ProductIdType = Brarovo.Data.JalneLioExternalIdType;

namespace Brarovo.Examples
{
    /// <summary>
    /// Контракт сервиса карт jalneLio (015), как его вызывает касса: <c>CardService CARD SUM ISSUED_CARD=BALANCE...</c>.
    /// Поднимает стенд-ин сервиса на 127.0.0.1 (порт <c>CardServicePort</c> из App.config) и обращается к нему через
    /// канал WCF. Сервис выдает гостям организации (<c>JalneLioOrganizationId</c>) карты ISSUED_CARD с балансом BALANCE;
    /// касса (<c>TerminalId</c>) авторизует гостя по карте CARD, оплачивает бонусами сумму SUM и читает баланс обратно.
    /// Ошибку сервиса (неизвестная карта, недостаточно бонусов) печатает из FaultException с JalneLioServiceFault, код выхода 1.
    /// </summary>
    public static class CardServiceExample
    {
        public static int Run(string[] args)
        {
            decimal sum;
            // Parsed before the argument count is checked; a pair that cannot be parsed becomes
            // null, which the check below turns into the usage message.
            var issued = args.Skip(2).Select(ParseIssuedCard).ToList();
            // SUM is read in the invariant culture, so 150.5 uses a dot whatever the machine's
            // locale.
            if (args.Length < 3 || !decimal.TryParse(args[1], NumberStyles.Number, CultureInfo.InvariantCulture, out sum) || issued.Contains(null))
            {
                Console.Error.WriteLine("usage: CardService CARD SUM ISSUED_CARD=BALANCE [ISSUED_CARD=BALANCE ...]   (e.g. CardService 7001 150 7001=500 7002=40)");
                return 2;
            }
            var settings = System.Configuration.ConfigurationManager.AppSettings;
            var organization = settings["JalneLioOrganizationId"];
            var terminal = Guid.Parse(settings["TerminalId"]);

            // The channel talks to the first endpoint of the opened host over a plain
            // BasicHttpBinding.
            var host = ContractServiceHost.Open<IJalneLioService>(new CardService(), int.Parse(settings["CardServicePort"]));
            var factory = new ChannelFactory<IJalneLioService>(new BasicHttpBinding(), host.Description.Endpoints[0].Address);
            var service = factory.CreateChannel();
            try
            {
                Console.WriteLine("card service at {0}", factory.Endpoint.Address);
                // The import result is printed only as counts, so individual card failures are not
                // listed.
                var import = service.ImportGuestsByCard(organization, issued);
                Console.WriteLine("cards issued in {0}: {1} of {2} ({3} already there, {4} errors)",
                    organization, import.Imported, import.Count, import.Exists, import.Errors);

                // карта гостя так, как ее держит модель продукта; в контракт тип идентификатора переводится по имени
                var card = args[0];
                var cardType = ProductIdType.MAGNET_CARD;

                var info = service.AuthorizeUserFromTerminal(card, UserSearchScope.MagnetCard, organization, terminal, Environment.UserName);
                Console.WriteLine("authorized at terminal {0}: card {1} ({2}), balance {3}", terminal, info.CardExternalId, info.CardExternalIdType, info.CurrentBalance);

                var paid = service.Pay(new JalneLioRequestInfo
                {
                    CardExternalId = card,
                    CardExternalIdType = cardType.ToCardServiceIdType(),
                    OrganizationExternalId = organization,
                    Sum = sum
                });
                Console.WriteLine("paid {0} with bonuses, operation {1}", paid.Sum, paid.OperationId);

                // Wallets are read only after the payment, so the printed balances come after the
                // bonuses are spent.
                foreach (var wallet in service.GetUserWallets(card, UserSearchScope.MagnetCard, organization))
                {
                    Console.WriteLine("balance read back: {0} {1}", wallet.Wallet.Name, wallet.Balance);
                }
                return 0;
            }
            catch (FaultException<JalneLioServiceFault> fault)
            {
                Console.WriteLine("card service fault {0}: {1}", fault.Detail.FaultReason, fault.Detail.Message);
                return 1;
            }
            finally
            {
                // Abort drops the channel without a graceful close on every path, including a
                // fault, and the host is closed after it.
                factory.Abort();
                host.Close();
            }
        }

        private static JalneLioImportGuestInfo ParseIssuedCard(string arg)
        {
            // For example, 7001=500 gives card 7001 with balance 500, while 7001, =500 and
            // 7001=abc each give null.
            var parts = arg.Split('=');
            decimal balance;
            if (parts.Length != 2 || parts[0].Length == 0 || !decimal.TryParse(parts[1], NumberStyles.Number, CultureInfo.InvariantCulture, out balance))
            {
                return null;
            }
            // The card number is used both as the card number and as its track data.
            return new JalneLioImportGuestInfo { MagnetCardNumber = parts[0], MagnetCardTrack = parts[0], Balance = balance };
        }
    }
}
