// Stand-in for the back-office server: the discount system. The service discounts adds, updates, removes and restores
// discount types and their periods and creates the MidaRex1 system discount; paymentConstraints.setConstraint says which
// payment types may pay an order with a discount. Each change is stored and pushed to the client as an entity event;
// references in what the client sends (period, removal type, roles, sections, departments, product categories) are
// replaced by the server's own entities. The sections, product categories, roles, removal types and system discounts a
// real server already holds are read from BackOfficeServer.data.
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Data;

namespace BackOfficeServer
{
    /// <summary>
    /// Система скидок
    /// </summary>
    internal static class DiscountServices
    {
        public static void Register(Server server)
        {
            server.Register("discounts", "addDiscountType", args =>
            {
                var discountType = args.Get<ByValue<DiscountType>>("discountType").Value;
                if (Find<DiscountType>(server, discountType.Id) != null)
                {
                    return Refuse("Скидка {0} уже есть", discountType.Id);
                }
                discountType.Deleted = false;
                return SaveDiscountType(server, discountType);
            });
            server.Register("discounts", "updateDiscountType", args =>
            {
                var discountType = args.Get<ByValue<DiscountType>>("discountType").Value;
                var stored = server.Get<DiscountType>(discountType.Id, "Discount type");
                if (stored.GetType() != discountType.GetType())
                {
                    return Refuse("Вид скидки «{0}» изменить нельзя", stored.NameLocal);
                }
                discountType.Deleted = stored.Deleted;
                var storedCard = stored as DiscountCardType;
                if (storedCard != null)
                {
                    ((DiscountCardType)discountType).IsMidaRex1Discount = storedCard.IsMidaRex1Discount;
                    ((DiscountCardType)discountType).IsDefaultMidaRex1 = storedCard.IsDefaultMidaRex1;
                }
                return SaveDiscountType(server, discountType);
            });
            server.Register("discounts", "removeDiscountType", args => SetDeleted(server, Find<DiscountType>(server, args.Get<Guid>("discountTypeId")), true));
            server.Register("discounts", "restoreDiscountType", args => SetDeleted(server, Find<DiscountType>(server, args.Get<Guid>("discountTypeId")), false));
            server.Register("discounts", "addDiscountPeriod", args =>
            {
                var period = args.Get<ByValue<DiscountPeriod>>("discountPeriod").Value;
                if (Find<DiscountPeriod>(server, period.Id) != null)
                {
                    return Refuse("Период {0} уже есть", period.Id);
                }
                return SavePeriod(server, period);
            });
            server.Register("discounts", "createOrUpdateDiscountPeriod", args =>
            {
                var period = args.Get<ByValue<DiscountPeriod>>("discountPeriod").Value;
                var stored = Find<DiscountPeriod>(server, period.Id);
                period.Deleted = stored != null && stored.Deleted;
                return SavePeriod(server, period);
            });
            server.Register("discounts", "removeDiscountPeriod", args => SetDeleted(server, Find<DiscountPeriod>(server, args.Get<Guid>("discountPeriodId")), true));
            server.Register("discounts", "restoreDiscountPeriod", args => SetDeleted(server, Find<DiscountPeriod>(server, args.Get<Guid>("discountPeriodId")), false));
            server.Register("discounts", "createMidaRexDiscount", args =>
            {
                var discount = new DiscountCardType(Guid.NewGuid(), args.Get<string>("name"))
                {
                    ShortName = new LocalizableValue(args.Get<string>("shortName")),
                    IsMidaRex1Discount = true,
                    IsCard = true,
                    Activated = true,
                    Percent = 0m
                };
                var result = SaveDiscountType(server, discount);
                if (!result.Success)
                {
                    throw new BrarovoException(result.Message);
                }
                return discount;
            });
            server.Register("paymentConstraints", "setConstraint", args =>
            {
                var paymentType = server.Get<PaymentType>(args.Get<PaymentType>("paymentType").Id, "Payment type");
                var discountType = server.Get<DiscountType>(args.Get<DiscountType>("discountType").Id, "Discount type");
                var unbound = args.Get<bool>("unbound");
                var constraint = server.All<PaymentTypeDiscountConstraint>()
                    .FirstOrDefault(c => c.PaymentType.Id == paymentType.Id && c.DiscountType.Id == discountType.Id);
                if (constraint == null)
                {
                    constraint = new PaymentTypeDiscountConstraint(Guid.NewGuid(), paymentType, discountType, unbound);
                }
                constraint.Unbound = unbound;
                server.Save(constraint);
                return null;
            });
        }

        /// <summary>
        /// Строка файла данных с отделением, категорией продуктов, ролью, типом удаления или системной скидкой;
        /// false, если это не они
        /// </summary>
        internal static bool Read(Server server, string[] f)
        {
            switch (f[0])
            {
                case "RestaurantSection":
                    var section = new RestaurantSection(new Guid(f[1]), f[2]);
                    foreach (var table in f[3].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        section.Tables.Add(int.Parse(table));
                    }
                    server.Put(section);
                    return true;
                case "ProductCategory":
                    server.Put(new ProductCategory(new Guid(f[1]), f[2]));
                    return true;
                case "Role":
                    server.Put(new Role(new Guid(f[1]), f[2]) { Administrator = f[3] == "да" });
                    return true;
                case "RemovalType":
                    server.Put(new RemovalType(new Guid(f[1]), f[2]) { Writeoff = f[3] == "да", Manual = f[4] == "да" });
                    return true;
                case "MidaRex1Discount":
                    server.Put(new DiscountCardType(new Guid(f[1]), f[2])
                    {
                        ShortName = new LocalizableValue(f[3]), IsDefaultMidaRex1 = f[4] == "да", IsMidaRex1Discount = true, IsCard = true, Activated = true, Percent = 0m
                    });
                    return true;
                case "ServiceFeeDiscountType":
                    server.Put(new ServiceFeeDiscountType(new Guid(f[1]), f[2]) { ShortName = new LocalizableValue(f[3]), IsAutomatic = true, Activated = true });
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Проверить и сохранить тип скидки: название задано и не занято другой неудалённой скидкой; ссылки - на
        /// сущности сервера (незнакомый серверу период сохраняется вместе со скидкой)
        /// </summary>
        private static DiscountServiceResult SaveDiscountType(Server server, DiscountType discountType)
        {
            var name = (discountType.NameLocal ?? string.Empty).Trim();
            if (name.Length == 0)
            {
                return Refuse("Не задано название скидки");
            }
            if (server.All<DiscountType>().Any(d => d.Id != discountType.Id && !d.Deleted && string.Equals((d.NameLocal ?? string.Empty).Trim(), name, StringComparison.CurrentCultureIgnoreCase)))
            {
                return Refuse("Скидка «{0}» уже есть", name);
            }
            if (discountType.DiscountPeriod != null)
            {
                var period = Find<DiscountPeriod>(server, discountType.DiscountPeriod.Id);
                if (period == null)
                {
                    server.Save(discountType.DiscountPeriod);
                    period = discountType.DiscountPeriod;
                }
                discountType.DiscountPeriod = period;
            }
            if (discountType.Rights != null)
            {
                var roles = discountType.Rights.AllowedRoles.Select(r => server.Get<Role>(r.Id, "Role")).ToList();
                discountType.Rights.AllowedRoles.Clear();
                roles.ForEach(discountType.Rights.AllowedRoles.Add);
                discountType.Rights.ConfirmedBy = discountType.Rights.ConfirmedBy == null ? null : server.Get<Role>(discountType.Rights.ConfirmedBy.Id, "Role");
            }
            if (discountType.Sections != null)
            {
                discountType.Sections = discountType.Sections.Select(s => server.Get<RestaurantSection>(s.Id, "Restaurant section")).ToList();
            }
            if (discountType.Departments != null)
            {
                discountType.Departments = new HashSet<DepartmentEntity>(discountType.Departments.Select(d => server.Get<DepartmentEntity>(d.Id, "Department")));
            }
            var flyer = discountType as FlyerDiscountType;
            if (flyer != null && flyer.RemovalType != null)
            {
                flyer.RemovalType = server.Get<RemovalType>(flyer.RemovalType.Id, "Removal type");
            }
            var card = discountType as DiscountCardType;
            if (card != null)
            {
                var percents = card.CategoryToPercent.ToList();
                card.CategoryToPercent.Clear();
                foreach (var percent in percents)
                {
                    card.CategoryToPercent.Add(server.Get<ProductCategory>(percent.Key.Id, "Product category"), percent.Value);
                }
            }
            server.Save(discountType);
            return new DiscountServiceResult(true, null);
        }

        /// <summary>
        /// Сохранить период: название задано, есть хотя бы один интервал
        /// </summary>
        private static DiscountServiceResult SavePeriod(Server server, DiscountPeriod period)
        {
            if (string.IsNullOrWhiteSpace(period.NameLocal))
            {
                return Refuse("Не задано название периода");
            }
            if (period.Periods.Count == 0)
            {
                return Refuse("В периоде «{0}» нет ни одного интервала", period.NameLocal);
            }
            server.Save(period);
            return new DiscountServiceResult(true, null);
        }

        /// <summary>
        /// Пометить сущность удалённой или восстановить; false - сущности нет или она уже в этом состоянии
        /// </summary>
        private static bool SetDeleted(Server server, CachedEntity entity, bool deleted)
        {
            if (entity == null || entity.Deleted == deleted)
            {
                return false;
            }
            entity.Deleted = deleted;
            server.Save(entity);
            return true;
        }

        private static T Find<T>(Server server, Guid id) where T : CachedEntity
        {
            return server.All<T>().FirstOrDefault(e => e.Id == id);
        }

        private static DiscountServiceResult Refuse(string format, params object[] args)
        {
            return new DiscountServiceResult(false, string.Format(format, args));
        }
    }
}
