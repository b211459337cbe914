// Stand-in for the back-office server: what the print forms (part 011) ask of it. The services documents
// (getDocumentsRecords, getDocumentsByTypes, getDocumentsItemsCosts, getDocumentsTransactions), salesReport
// (getSalesByDocumentIds) and olapReport (buildReport, the SALES report of the cash sessions' orders) answer from the
// store documents and cash sessions the server holds (ExportStore) and from what BackOfficeServer.data adds for them:
// legal entities, department and product details, accounts of documents, payment types of orders.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Brarovo.Common;
using Brarovo.Data;
using Brarovo.Framework.Common;

namespace BackOfficeServer
{
    /// <summary>
    /// Сведения сервера для печатных форм сверх документов склада и кассовых смен
    /// </summary>
    internal class PrintFormsStore
    {
        /// <summary>Себестоимость единицы продукта</summary>
        internal readonly Dictionary<Guid, decimal> UnitCosts = new Dictionary<Guid, decimal>();

        /// <summary>Счёт документа</summary>
        internal readonly Dictionary<Guid, Account> Accounts = new Dictionary<Guid, Account>();

        /// <summary>Оплата заказа кассовой смены: (смена, номер заказа) -> тип оплаты и время закрытия</summary>
        internal readonly Dictionary<Tuple<Guid, int>, Tuple<PaymentType, TimeSpan>> OrderPayments = new Dictionary<Tuple<Guid, int>, Tuple<PaymentType, TimeSpan>>();
    }

    /// <summary>
    /// Документы склада, продажи по ним и отчёт OLAP по продажам смен
    /// </summary>
    internal static class DocumentServices
    {
        private const string StoreId = "Store.Id";
        private const string StoreToId = "StoreTo.Id";
        private const string DishName = "DishName";
        private const string DishCode = "DishCode";
        private const string DishMeasureUnit = "DishMeasureUnit";
        private const string PaymentTypeId = "NonCashPaymentType.Id";
        private const string SessionId = "SessionID";
        private const string HourClose = "HourClose";
        private const string DishAmount = "DishAmountInt";

        public static void Register(Server server)
        {
            server.Register("documents", "getDocumentsRecords", args =>
            {
                var from = args.Get<DateTime>("dateFrom").Date;
                var to = args.Get<DateTime>("dateTo").Date.AddDays(1);
                return server.Export.Documents.Where(d => d.Date >= from && d.Date < to).OrderBy(d => d.Date).Select(ExportServices.ToRecord).ToList();
            });
            server.Register("documents", "getDocumentsByTypes", args => args.Get<Dictionary<DocumentType, List<Guid>>>("documentIds")
                .ToDictionary(type => type.Key, type => Documents(server, type.Value).Select(d => ToDocument(server, d)).ToList()));
            server.Register("documents", "getDocumentsItemsCosts", args => Documents(server, args.Get<List<Guid>>("documentIds"))
                .SelectMany(d => d.Items).ToDictionary(i => i.Id, i => Cost(server, i)));
            server.Register("documents", "getDocumentsTransactions", args => Documents(server, args.Get<List<Guid>>("documentIds"))
                .ToDictionary(d => d.Id, d => Transactions(server, d)));
            server.Register("salesReport", "getSalesByDocumentIds", args => Documents(server, args.Get<List<Guid>>("documentIds"))
                .SelectMany(d => d.Items.Select(i => new DishSale(d.Id, i.Product, i.Amount, i.Sum, i.Sum - Nds(i.Sum, i.NdsPercent), Cost(server, i))))
                .ToList());
            server.Register("olapReport", "buildReport", args => BuildReport(server, args.Get<OlapReports>("reportType"), args.Get<DateTime?>("date"),
                args.Get<List<string>>("rowFields").Concat(args.Get<List<string>>("columnFields")).ToList(), args.Get<List<string>>("aggregateFields"),
                args.Get<Dictionary<string, FilterCriteria>>("filters")));
        }

        /// <summary>
        /// Строка файла данных для печатных форм; false, если она не для них
        /// </summary>
        internal static bool Read(Server server, string[] f)
        {
            var store = server.PrintForms;
            switch (f[0])
            {
                case "Corporation":
                    server.Put(new CorporatedEntity(new Guid(f[1]), f[2]));
                    return true;
                case "CompanySetup":
                    server.Put(new CompanySetup(new Guid(f[1]), f[2], f[3], server.Get<CorporatedEntity>(new Guid(f[4]), "Corporation")));
                    return true;
                case "JurPerson":
                    server.Put(new JurPerson(new Guid(f[1]), f[2], f[3]));
                    return true;
                case "DepartmentDetails":
                    var department = server.Get<DepartmentEntity>(new Guid(f[1]), "Department");
                    department.JurPerson = server.Get<JurPerson>(new Guid(f[2]), "JurPerson");
                    department.Address = f[3];
                    department.AccountingReasonCode = f[4];
                    return true;
                case "MeasureUnit":
                    server.Put(new MeasureUnit(new Guid(f[1]), f[2]));
                    return true;
                case "ProductDetails":
                    var product = server.Get<Product>(new Guid(f[1]), "Product");
                    product.Num = f[2];
                    product.MainUnit = server.Get<MeasureUnit>(new Guid(f[3]), "MeasureUnit");
                    store.UnitCosts[product.Id] = Number(f[4]);
                    return true;
                case "Account":
                    server.Put(new Account(new Guid(f[1]), f[2], f[3]));
                    return true;
                case "DocumentAccount":
                    store.Accounts[new Guid(f[1])] = server.Get<Account>(new Guid(f[2]), "Account");
                    return true;
                case "Conception":
                    server.Put(new Conception(new Guid(f[1]), f[2]));
                    return true;
                case "ConfigurablePaymentType":
                    var conception = f[4].Length == 0 ? null : server.Get<Conception>(new Guid(f[4]), "Conception");
                    server.Put(new ConfigurablePaymentType(new Guid(f[1]), f[2], Processor(f[3], conception, f.Length > 5 ? f[5] : null)));
                    return true;
                case "OrderPayment":
                    store.OrderPayments[Tuple.Create(new Guid(f[1]), int.Parse(f[2], CultureInfo.InvariantCulture))] =
                        Tuple.Create(server.Get<PaymentType>(new Guid(f[3]), "PaymentType"), TimeSpan.Parse(f[4], CultureInfo.InvariantCulture));
                    return true;
                default:
                    return false;
            }
        }

        private static AbstractDocumentProcessor Processor(string kind, Conception conception, string operation)
        {
            switch (kind)
            {
                case "WriteoffDocumentProcessor":
                    return new WriteoffDocumentProcessor(conception);
                case "InternalTransferProcessor":
                    return new InternalTransferProcessor(conception);
                case "ProductionDocumentProcessor":
                    return new ProductionDocumentProcessor(conception);
                case "OutgoingInvoiceDocumentProcessor":
                    return new OutgoingInvoiceDocumentProcessor(conception);
                case "SalesDocumentProcessor":
                    return new SalesDocumentProcessor(conception);
                case "TransformationDocumentProcessor":
                    return new TransformationDocumentProcessor(conception, (ItemOperation)Enum.Parse(typeof(ItemOperation), operation));
                default:
                    throw new BrarovoException("Unknown document processor " + kind);
            }
        }

        /// <summary>
        /// Документы с данными id (которых нет - пропускаются)
        /// </summary>
        private static IEnumerable<StoredDocument> Documents(Server server, ICollection<Guid> ids)
        {
            return server.Export.Documents.Where(d => ids.Contains(d.Id));
        }

        /// <summary>
        /// Документ склада, как его получает клиент: акт реализации, расходная накладная или акт списания
        /// </summary>
        internal static AbstractDocument ToDocument(Server server, StoredDocument d)
        {
            var account = server.PrintForms.Accounts.GetOrDefault(d.Id, null);
            if (d.Type == DocumentType.WRITEOFF_DOCUMENT)
            {
                var writeoff = new WriteoffDocument(d.Id, d.Number, d.Date, d.Comment, d.Store, account);
                writeoff.Items.AddRange(d.Items.Select(i => new IncomingDocumentItem(i.Id, i.Product, i.Amount)));
                return writeoff;
            }
            AbstractInvoiceDocument invoice;
            if (d.Type == DocumentType.SALES_DOCUMENT)
            {
                invoice = new SalesDocument(d.Id, d.Number, d.Date, d.Comment, d.Store, account);
                invoice.Items.AddRange(d.Items.Select(i => new SalesDocumentItem(i.Id, i.Product, i.Amount, d.Store, null, Price(i), i.Sum, 0m)));
            }
            else if (d.Type == DocumentType.OUTGOING_INVOICE)
            {
                invoice = new OutgoingInvoice(d.Id, d.Number, d.Date, d.Comment, d.Store, account);
                invoice.Items.AddRange(d.Items.Select(i => new OutgoingInvoiceItem(i.Id, i.Product, i.Amount, d.Store, null, Price(i), i.Sum, 0m)));
            }
            else
            {
                throw new BrarovoException(string.Format("Documents of type {0} are not given to the client", d.Type.Name));
            }
            return invoice;
        }

        internal static decimal Price(StoredItem item)
        {
            return item.Amount != 0 ? Math.Round(item.Sum / item.Amount, 2, MidpointRounding.AwayFromZero) : 0m;
        }

        /// <summary>
        /// Себестоимость строки: количество по себестоимости единицы продукта
        /// </summary>
        private static decimal Cost(Server server, StoredItem item)
        {
            return Math.Round(item.Amount * server.PrintForms.UnitCosts.GetOrDefault(item.Product.Id, 0m), 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Проводки документа по складам по себестоимости: приход - на склад документа, перемещение - со склада на склад-получатель,
        /// остальное - расход со склада
        /// </summary>
        private static List<StoreTransactionInfo> Transactions(Server server, StoredDocument d)
        {
            var incoming = d.Type == DocumentType.INCOMING_INVOICE || d.Type == DocumentType.INCOMING_SERVICE;
            var result = new List<StoreTransactionInfo>();
            var num = 0;
            foreach (var item in d.Items)
            {
                num++;
                var cost = Cost(server, item);
                var sign = incoming ? 1 : -1;
                result.Add(new StoreTransactionInfo(d.Store, item.Product, sign * item.Amount, sign * cost, num));
                if (d.StoreTo != null)
                {
                    result.Add(new StoreTransactionInfo(d.StoreTo, item.Product, item.Amount, cost, num));
                }
            }
            return result;
        }

        /// <summary>
        /// Отчёт OLAP по продажам: блюда заказов кассовых смен (склад смены, тип оплаты заказа, час его закрытия),
        /// отобранные фильтрами и днём, сгруппированные по полям fields с суммами агрегатов
        /// </summary>
        private static Report BuildReport(Server server, OlapReports reportType, DateTime? date, List<string> fields, List<string> aggregates,
            Dictionary<string, FilterCriteria> filters)
        {
            if (reportType != OlapReports.SALES || aggregates.Any(a => a != DishAmount))
            {
                throw new BrarovoException(string.Format("Report {0} of {1} is not built", reportType, string.Join(", ", aggregates)));
            }
            var facts = server.Export.Sessions.Where(s => date == null || s.Date.Date == date.Value.Date)
                .SelectMany(s => s.Items.Select(i => Fact(server, s, i)))
                .Where(fact => filters.All(filter => Matches(filter.Value, Value(fact, filter.Key))));
            var data = new List<IDictionary<string, object>>();
            foreach (var group in facts.GroupBy(fact => string.Join("\n", fields.Select(field => Value(fact, field)))))
            {
                var row = fields.ToDictionary(field => field, field => Value(group.First(), field));
                row[DishAmount] = group.Sum(fact => (decimal)fact[DishAmount]);
                data.Add(row);
            }
            return new Report(data);
        }

        private static Dictionary<string, object> Fact(Server server, CashSession session, OrderItem item)
        {
            var payment = server.PrintForms.OrderPayments.GetOrDefault(Tuple.Create(session.Id, item.OrderNumber), null);
            return new Dictionary<string, object>
            {
                { StoreId, session.Store.Id.ToString() },
                { StoreToId, null },
                { DishName, item.Product.NameLocal },
                { DishCode, item.Product.Num },
                { DishMeasureUnit, item.Product.MainUnit == null ? null : item.Product.MainUnit.NameLocal },
                { PaymentTypeId, payment == null ? null : payment.Item1.Id.ToString() },
                { SessionId, session.Id.ToString() },
                { HourClose, (payment == null ? session.Date.TimeOfDay : payment.Item2).Hours },
                { DishAmount, item.Amount }
            };
        }

        private static object Value(Dictionary<string, object> fact, string field)
        {
            object value;
            if (!fact.TryGetValue(field, out value))
            {
                throw new BrarovoException("Unknown OLAP field " + field);
            }
            return value;
        }

        private static bool Matches(FilterCriteria criteria, object value)
        {
            var include = criteria as FilterIncludeValuesCriteria;
            if (include == null)
            {
                throw new BrarovoException("Unknown filter " + criteria.GetType().Name);
            }
            return value != null && include.Values.Contains(Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// НДС, входящий в сумму
        /// </summary>
        private static decimal Nds(decimal sum, decimal percent)
        {
            return Math.Round(sum * percent / (100 + percent), 2);
        }

        private static decimal Number(string text)
        {
            return text.Length == 0 ? 0 : decimal.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
