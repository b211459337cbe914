// Stand-in for the back-office server: its administration services (part 013). setup answers the server settings
// (their descriptions, the enterprise settings CafeSetup, server properties, cost correction and the DB maintenance
// schedule), franchise keeps the franchise connection groups and answers a ping from its own record of the group's
// departments, system answers the system events journal. What the server already holds (settings descriptions and
// values, server properties, past system events, an outer connection group) comes from BackOfficeServer.data; every
// change made through these services is written to the journal.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Brarovo;
using Brarovo.Common;
using Brarovo.Data;
using Brarovo.Framework.Common;

namespace BackOfficeServer
{
    /// <summary>
    /// Сведения сервера для экранов администрирования, кроме сущностей
    /// </summary>
    internal class AdministrationStore
    {
        /// <summary>Описания настроек сервера</summary>
        internal readonly List<SettingsItem> SettingsItems = new List<SettingsItem>();

        /// <summary>Свойства сервера</summary>
        internal readonly Dictionary<string, string> Properties = new Dictionary<string, string>();

        /// <summary>Журнал системных событий</summary>
        internal readonly List<SystemEvent> Events = new List<SystemEvent>();

        /// <summary>Сообщения проверки связи групп франшизы</summary>
        internal readonly List<PingMessageRecord> PingMessages = new List<PingMessageRecord>();
    }

    /// <summary>
    /// Сервисы setup, franchise и system
    /// </summary>
    internal static class AdministrationServices
    {
        public static void Register(Server server)
        {
            var store = server.Administration;
            Journal(store, SystemEventSeverity.INFO, SystemEventType.SERVER_STARTED, "Сервер запущен");

            server.Register("setup", "getSettingsMetaData", args => store.SettingsItems.ToList());
            server.Register("setup", "updateCafeSetup", args =>
            {
                var changed = args.Get<CafeSetup>("cafeSetup");
                var cafe = server.Get<CafeSetup>(changed.Id, "Enterprise settings");
                cafe.PeriodLengthDays = changed.PeriodLengthDays;
                cafe.Settings.Clear();
                cafe.Settings.AddRange(changed.Settings);
                server.Save(cafe);
                Journal(store, SystemEventSeverity.INFO, SystemEventType.SETTINGS_CHANGED, string.Format("Настройки предприятия: учётный период {0} дн., {1}",
                    cafe.PeriodLengthDays, string.Join(", ", cafe.Settings.Select(s => s.Key + " = " + (IsPassword(store, s.Key) ? "***" : s.Value)))));
                return cafe;
            });
            server.Register("setup", "getServerProperty", args =>
            {
                string value;
                return store.Properties.TryGetValue(args.Get<string>("name"), out value) ? value : null;
            });
            server.Register("setup", "setServerProperty", args =>
            {
                var name = args.Get<string>("name");
                store.Properties[name] = args.Get<string>("value");
                Journal(store, SystemEventSeverity.INFO, SystemEventType.SETTINGS_CHANGED, string.Format("Свойство сервера {0} = {1}", name, store.Properties[name]));
                return null;
            });
            server.Register("setup", "setCostCorrectionSettings", args =>
            {
                var settings = server.All<CostCorrectionSettings>().FirstOrDefault() ?? new CostCorrectionSettings(Guid.NewGuid(), false, null);
                settings.DistributeCostCorrections = args.Get<bool>("distributeCostCorrections");
                settings.CostCorrectionCron = args.Get<string>("costCorrectionCron");
                server.Save(settings);
                Journal(store, SystemEventSeverity.INFO, SystemEventType.SETTINGS_CHANGED, !settings.DistributeCostCorrections
                    ? "Корректировка затрат: не распределять"
                    : string.IsNullOrEmpty(settings.CostCorrectionCron) ? "Корректировка затрат: распределять сразу"
                    : "Корректировка затрат: распределять по расписанию " + settings.CostCorrectionCron);
                return null;
            });
            server.Register("setup", "setDbMaintenanceSettings", args =>
            {
                var days = args.Get<HashSet<WeekDays>>("days");
                var hour = args.Get<int>("startHour");
                var stored = server.All<DbMaintenanceSettings>().FirstOrDefault();
                var settings = new DbMaintenanceSettings(stored == null ? Guid.NewGuid() : stored.Id, days, hour);
                server.Save(settings);
                Journal(store, SystemEventSeverity.INFO, SystemEventType.DB_MAINTENANCE, days.Count == 0
                    ? "Обслуживание базы данных по расписанию выключено"
                    : string.Format("Расписание обслуживания базы данных: {0} в {1}:00", string.Join(", ", WeekDays.VALUES.Where(days.Contains)), hour));
                return null;
            });

            server.Register("franchise", "createOrUpdateConnectionGroup", args => SaveConnectionGroup(server, store, args.Get<ByValue<ConnectionGroup>>("connectionGroup").Value));
            server.Register("franchise", "deleteOrRestoreConnectionGroup", args =>
            {
                var group = server.Get<ConnectionGroup>(args.Get<Guid>("connectionGroupId"), "Connection group");
                group.Deleted = args.Get<bool>("delete");
                server.Save(group);
                Journal(store, group.Deleted ? SystemEventSeverity.WARNING : SystemEventSeverity.INFO, SystemEventType.FRANCHISE,
                    string.Format("Группа связи «{0}» {1}", group.Name, group.Deleted ? "удалена" : "восстановлена"));
                return null;
            });
            server.Register("franchise", "ping", args => Ping(server, store, server.Get<ConnectionGroup>(args.Get<Guid>("connectionGroupId"), "Connection group")));
            server.Register("franchise", "getPingMessages", args =>
            {
                var from = args.Get<DateTime>("dateFrom");
                var to = args.Get<DateTime>("dateTo");
                return store.PingMessages.Where(m => m.Date >= from && m.Date <= to).ToList();
            });

            server.Register("system", "getSystemEvents", args =>
            {
                var from = args.Get<DateTime>("dateFrom");
                var to = args.Get<DateTime>("dateTo");
                return store.Events.Where(e => e.Date >= from && e.Date <= to).OrderByDescending(e => e.Date).ToList();
            });
        }

        /// <summary>
        /// Строка файла данных со сведениями администрирования; false, если она о другом
        /// </summary>
        internal static bool Read(Server server, string[] f)
        {
            var store = server.Administration;
            switch (f[0])
            {
                case "CafeSetup":
                    server.Put(new CafeSetup(new Guid(f[1]), int.Parse(f[2])));
                    return true;
                case "SettingsItem":
                    var type = (SettingsItemType)Enum.Parse(typeof(SettingsItemType), f[2]);
                    store.SettingsItems.Add(new SettingsItem(f[1], f[4], f[3], f[5], type));
                    server.All<CafeSetup>().Single().Settings[f[1]] = type == SettingsItemType.Integer ? (object)int.Parse(f[6]) : f[6];
                    return true;
                case "ServerProperty":
                    store.Properties[f[1]] = f[2];
                    return true;
                case "SystemEvent":
                    store.Events.Add(new SystemEvent(new Guid(f[1]), DateTime.Today.AddDays(-int.Parse(f[2])).Add(TimeSpan.Parse(f[3], CultureInfo.InvariantCulture)),
                        SystemEventSeverity.VALUES.First(s => s.Name == f[4]), SystemEventType.VALUES.First(t => t.Name == f[5]), f[6]));
                    return true;
                case "ConnectionGroup":
                    var group = new ConnectionGroup(new Guid(f[1]), f[2]) { Outer = f[3] == "да" };
                    group.Departments = new HashSet<Department>(Ids(f[4]).Select(id => server.Get<Department>(id, "Department")));
                    group.RepresentativeSuppliers = Ids(f[5]).Select(id => server.Get<User>(id, "Supplier")).ToList();
                    group.RepresentativeSuppliers.ForEach(supplier => supplier.RepresentsFranchiseConnectionGroup = true);
                    server.Put(group);
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Сохранить группу связи. Подразделения и поставщики - те, что на сервере; новая группа получает
        /// поставщика, который её представляет; удалённая остаётся удалённой.
        /// </summary>
        private static ConnectionGroup SaveConnectionGroup(Server server, AdministrationStore store, ConnectionGroup group)
        {
            var stored = server.All<ConnectionGroup>().FirstOrDefault(g => g.Id == group.Id);
            group.Departments = new HashSet<Department>(group.Departments.Select(d => server.Get<Department>(d.Id, "Department")));
            if (stored == null)
            {
                var supplier = new User(Guid.NewGuid(), string.Format("Представитель группы «{0}»", group.Name)) { RepresentsFranchiseConnectionGroup = true };
                server.Save(supplier);
                group.RepresentativeSuppliers = new List<User> { supplier };
            }
            else
            {
                group.Deleted = stored.Deleted;
                group.RepresentativeSuppliers = group.RepresentativeSuppliers == null ? null
                    : group.RepresentativeSuppliers.Select(s => server.Get<User>(s.Id, "Supplier")).ToList();
            }
            server.Save(group);
            Journal(store, SystemEventSeverity.INFO, SystemEventType.FRANCHISE, string.Format("Группа связи «{0}» {1}: {2}{3}", group.Name,
                stored == null ? "создана" : "изменена", string.Join(", ", group.Departments.Select(d => d.NameLocal)), group.Outer ? " (внешняя)" : string.Empty));
            return group;
        }

        /// <summary>
        /// Проверка связи: запрос группе и ответ каждого подразделения, которое сервер числит в группе
        /// </summary>
        private static object Ping(Server server, AdministrationStore store, ConnectionGroup group)
        {
            var company = server.All<CompanySetup>().FirstOrDefault();
            var serverName = company == null ? "Сервер бэк-офиса" : company.LegalName;
            var now = DateTime.Now;
            var request = new PingMessageRecord(Guid.NewGuid(), null, now, serverName, group.Name, "Проверка связи");
            store.PingMessages.Add(request);
            foreach (var department in group.Departments.OrderBy(d => d.NameLocal))
            {
                store.PingMessages.Add(new PingMessageRecord(Guid.NewGuid(), request.Id, now, department.NameLocal, serverName, "Связь есть"));
            }
            Journal(store, SystemEventSeverity.INFO, SystemEventType.FRANCHISE,
                string.Format("Проверка связи с группой «{0}»: ответили подразделений - {1}", group.Name, group.Departments.Count));
            return null;
        }

        private static bool IsPassword(AdministrationStore store, string name)
        {
            return store.SettingsItems.Any(i => i.Name == name && i.Type == SettingsItemType.Password);
        }

        private static IEnumerable<Guid> Ids(string list)
        {
            return list.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(id => new Guid(id.Trim()));
        }

        private static void Journal(AdministrationStore store, SystemEventSeverity severity, SystemEventType type, string description)
        {
            store.Events.Add(new SystemEvent(Guid.NewGuid(), DateTime.Now, severity, type, description));
        }
    }
}
