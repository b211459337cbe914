// Stand-in for the back-office server: reads what a real server already holds from its plain data file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Data;

namespace BackOfficeServer
{
    /// <summary>
    /// Файл данных сервера: одна сущность в строке, поля через ";" (вид; id; поля вида),
    /// пустые строки и строки с # пропускаются; ссылки на другие сущности - их id (выше по файлу).
    /// </summary>
    internal static class ServerData
    {
        public static void Load(Server server, string dataFile)
        {
            var lineNumber = 0;
            foreach (var line in File.ReadAllLines(dataFile))
            {
                lineNumber++;
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
                {
                    continue;
                }
                var f = line.Split(';').Select(s => s.Trim()).ToArray();
                try
                {
                    if (!ExportServices.Read(server, f) && !DiscountCardServices.Read(server, f) && !DiscountServices.Read(server, f) && !DocumentServices.Read(server, f)
                        && !PrintTemplateServices.Read(server, f)
                        && !AdministrationServices.Read(server, f))
                    {
                        server.Put(Create(server, f));
                    }
                }
                catch (Exception e)
                {
                    throw new BrarovoException(string.Format("{0}:{1}: {2}", dataFile, lineNumber, e.Message));
                }
            }
        }

        private static CachedEntity Create(Server server, string[] f)
        {
            var id = new Guid(f[1]);
            switch (f[0])
            {
                case "Department":
                    return new Department(id, f[2]);
                case "Store":
                    return new Store(id, f[2], f[3], server.Get<DepartmentEntity>(new Guid(f[4]), "Department"));
                case "PaymentType":
                    return new PaymentType(id, f[2]);
                case "User":
                    return new User(id, f[2]);
                case "Product":
                    var product = new Product(id, f[2], decimal.Parse(f[3], CultureInfo.InvariantCulture));
                    server.ProductDepartments[id] = server.Get<DepartmentEntity>(new Guid(f[4]), "Department");
                    return product;
                case "OrderType":
                    return new OrderType(id, f[2], (OrderServiceType)Enum.Parse(typeof(OrderServiceType), f[3]));
                case "DeliveryTerminal":
                    return new DeliveryTerminal(id, f[2], new DeliveryTerminalSettings(int.Parse(f[3]), int.Parse(f[4])));
                case "DeliveryCancelCause":
                    return new DeliveryCancelCause(id, f[2]);
                case "City":
                    return new City(id, f[2]);
                case "Street":
                    return new Street(id, f[2], server.Get<City>(new Guid(f[3]), "City"));
                case "StopListItem":
                    return new DeliveryStopListItem(id, server.Get<DeliveryTerminal>(new Guid(f[2]), "Terminal"),
                        server.Get<Product>(new Guid(f[3]), "Product"), decimal.Parse(f[4], CultureInfo.InvariantCulture));
                case "CourierLocation":
                    return new DeliveryCourierLocation(id, server.Get<User>(new Guid(f[2]), "User"), decimal.Parse(f[3], CultureInfo.InvariantCulture),
                        decimal.Parse(f[4], CultureInfo.InvariantCulture), int.Parse(f[5]), DateTime.Today.Add(TimeSpan.Parse(f[6], CultureInfo.InvariantCulture)));
                default:
                    throw new BrarovoException("Unknown kind " + f[0]);
            }
        }
    }
}
