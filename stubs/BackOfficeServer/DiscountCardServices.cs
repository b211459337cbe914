// Stand-in for the back-office server: discount cards and guests. The services users.createDiscountCard,
// users.updateDiscountCard, users.deleteDiscountCards, users.undeleteDiscountCard and customers.saveCustomer change the
// store and push the entity events; the discount card types and client price categories a real server already holds are
// read from BackOfficeServer.data.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.XmlSerialization;

namespace BackOfficeServer
{
    /// <summary>
    /// Дисконтные карты и гости
    /// </summary>
    internal static class DiscountCardServices
    {
        public static void Register(Server server)
        {
            server.Register("users", "createDiscountCard", args =>
            {
                var card = args.Get<ByValue<DiscountCard>>("discountCard").Value;
                if (server.All<DiscountCard>().Any(c => c.Id == card.Id))
                {
                    throw new BrarovoException(string.Format("Discount card {0} already exists", card.Id));
                }
                card.Deleted = false;
                return SaveCard(server, card, card);
            });
            server.Register("users", "updateDiscountCard", args =>
            {
                var card = args.Get<ByValue<DiscountCard>>("discountCard").Value;
                return SaveCard(server, server.Get<DiscountCard>(card.Id, "Discount card"), card);
            });
            server.Register("users", "deleteDiscountCards", args =>
            {
                foreach (var card in args.Get<List<DiscountCard>>("discountCards").Select(c => server.Get<DiscountCard>(c.Id, "Discount card")).ToList())
                {
                    card.Deleted = true;
                    server.Save(card);
                }
                return null;
            });
            server.Register("users", "undeleteDiscountCard", args =>
            {
                var card = server.Get<DiscountCard>(args.Get<DiscountCard>("discountCard").Id, "Discount card");
                CheckNumber(server, card.Id, card.Track);
                card.Deleted = false;
                server.Save(card);
                return null;
            });
            server.Register("customers", "saveCustomer", args =>
            {
                var customer = args.Get<Customer>("customer");
                if (string.IsNullOrWhiteSpace(customer.Name))
                {
                    throw new BrarovoException("Customer name is empty");
                }
                var stored = server.All<Customer>().FirstOrDefault(c => c.Id == customer.Id);
                if (stored == null)
                {
                    server.Save(customer);
                    return customer;
                }
                Serializer.FieldsCopy(customer, stored);
                server.Save(stored);
                return stored;
            });
        }

        /// <summary>
        /// Строка файла данных с типом дисконтной карты или ценовой категорией; false, если это не они
        /// </summary>
        internal static bool Read(Server server, string[] f)
        {
            switch (f[0])
            {
                case "DiscountCardType":
                    server.Put(new DiscountCardType(new Guid(f[1]), f[2])
                    {
                        Percent = decimal.Parse(f[3], CultureInfo.InvariantCulture), IsCard = true, Activated = true
                    });
                    return true;
                case "ClientPriceCategory":
                    server.Put(new ClientPriceCategory(new Guid(f[1]), f[2]) { Code = f[3], AssignableManually = true });
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Записать в карту stored номер, владельца, тип и ценовую категорию карты card (ссылки - на сущности сервера)
        /// </summary>
        private static DiscountCard SaveCard(Server server, DiscountCard stored, DiscountCard card)
        {
            if (string.IsNullOrWhiteSpace(card.Track))
            {
                throw new BrarovoException("Discount card number is empty");
            }
            if (card.Type == null && card.PriceCategory == null)
            {
                throw new BrarovoException("Discount card has neither a type nor a price category");
            }
            if (!stored.Deleted)
            {
                CheckNumber(server, stored.Id, card.Track);
            }
            stored.Track = card.Track;
            stored.Name = card.Name;
            stored.Type = card.Type == null ? null : server.Get<DiscountCardType>(card.Type.Id, "Discount card type");
            stored.PriceCategory = card.PriceCategory == null ? null : server.Get<ClientPriceCategory>(card.PriceCategory.Id, "Price category");
            server.Save(stored);
            return stored;
        }

        /// <summary>
        /// Номер не занят другой неудалённой картой
        /// </summary>
        private static void CheckNumber(Server server, Guid cardId, string number)
        {
            if (server.All<DiscountCard>().Any(c => c.Id != cardId && !c.Deleted && c.Track == number))
            {
                throw new BrarovoException(string.Format("Discount card number {0} is already used", number));
            }
        }
    }
}
