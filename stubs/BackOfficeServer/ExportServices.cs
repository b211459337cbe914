// Stand-in for the back-office server: the documents it holds for the export to 1C (store documents, cash flows, cash
// register sessions with their orders, worked hours; read from BackOfficeServer.data) and the services that answer from
// them: export.exportDocuments and documents.getIncomingDocumentsRecordsByIds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Brarovo.Data;

namespace BackOfficeServer
{
    /// <summary>
    /// Документы сервера для выгрузки в 1С
    /// </summary>
    internal class ExportStore
    {
        internal readonly List<StoredDocument> Documents = new List<StoredDocument>();

        internal readonly List<StoredCashFlow> CashFlows = new List<StoredCashFlow>();

        internal readonly List<CashSession> Sessions = new List<CashSession>();

        internal readonly List<WorkedHours> Hours = new List<WorkedHours>();
    }

    /// <summary>
    /// Выгрузка документов во внешние системы и строки списка документов склада
    /// </summary>
    internal static class ExportServices
    {
        public static void Register(Server server)
        {
            server.Register("export", "exportDocuments", args => ExportDocuments(server, args.Get<DocumentExportFilter>("filter")));
            server.Register("documents", "getIncomingDocumentsRecordsByIds", args =>
            {
                var type = args.Get<DocumentType>("documentType");
                var ids = args.Get<List<Guid>>("documentIds");
                return server.Export.Documents.Where(d => d.Type == type && ids.Contains(d.Id)).Select(ToRecord).ToList();
            });
        }

        /// <summary>
        /// Строка файла данных с документом; false, если это не документ
        /// </summary>
        internal static bool Read(Server server, string[] f)
        {
            var store = server.Export;
            switch (f[0])
            {
                case "StoreDocument":
                    var type = DocumentType.VALUES.First(t => t.Name == f[2]);
                    var second = f[7].Length == 0 ? (Guid?)null : new Guid(f[7]);
                    store.Documents.Add(new StoredDocument
                    {
                        Id = new Guid(f[1]), Type = type, Number = f[3], Date = Date(f[4]), Processed = f[5] == "да",
                        Store = server.Get<Store>(new Guid(f[6]), "Store"),
                        StoreTo = type == DocumentType.INTERNAL_TRANSFER ? server.Get<Store>(second, "Store") : null,
                        Counteragent = type != DocumentType.INTERNAL_TRANSFER && second != null ? server.Get<User>(second, "User") : null,
                        Comment = f[8]
                    });
                    return true;
                case "StoreDocumentItem":
                    var document = store.Documents.First(d => d.Id == new Guid(f[2]));
                    document.Items.Add(new StoredItem
                    {
                        Id = new Guid(f[1]), Product = server.Get<Product>(new Guid(f[3]), "Product"), Amount = Number(f[4]), Sum = Number(f[5]), NdsPercent = Number(f[6])
                    });
                    return true;
                case "CashFlow":
                    store.CashFlows.Add(new StoredCashFlow
                    {
                        Id = new Guid(f[1]), Number = f[2], Date = Date(f[3]), Processed = f[4] == "да", Store = server.Get<Store>(new Guid(f[5]), "Store"),
                        Category = f[6], Sum = Number(f[7]), Comment = f[8]
                    });
                    return true;
                case "CashSession":
                    store.Sessions.Add(new CashSession
                    {
                        Id = new Guid(f[1]), Number = int.Parse(f[2]), CashRegister = int.Parse(f[3]), Date = Date(f[4]),
                        Store = server.Get<Store>(new Guid(f[5]), "Store"), FiscalNumber = int.Parse(f[6]), Serial = f[7]
                    });
                    return true;
                case "SessionOrderItem":
                    var session = store.Sessions.First(s => s.Id == new Guid(f[2]));
                    session.Items.Add(new OrderItem
                    {
                        OrderNumber = int.Parse(f[3]), Product = server.Get<Product>(new Guid(f[4]), "Product"), Amount = Number(f[5]),
                        Sum = Number(f[6]), SumAfterDiscount = Number(f[7]), NdsPercent = Number(f[8])
                    });
                    return true;
                case "WorkedHours":
                    store.Hours.Add(new WorkedHours
                    {
                        Employee = server.Get<User>(new Guid(f[2]), "User"), Department = server.Get<DepartmentEntity>(new Guid(f[3]), "Department"),
                        Date = Date(f[4]), Hours = Number(f[5])
                    });
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Документы выгрузки по отбору: документы склада, денежные документы, выручка и заказы кассовых смен за период
        /// (дни от DateFrom до DateTo включительно) на складах с кодами из отбора (и подразделениях отбора, если он задан);
        /// с OnlyUnprocessed - без уже выгруженных. Табель - по подразделению каждого такого склада: часы сотрудников
        /// с начала года по DateTo.
        /// </summary>
        private static List<ExternalDocument> ExportDocuments(Server server, DocumentExportFilter filter)
        {
            var store = server.Export;
            var result = new List<ExternalDocument>();
            foreach (var type in filter.Types)
            {
                if (type.NativeType != null)
                {
                    result.AddRange(store.Documents.Where(d => d.Type == type.NativeType && Passes(filter, d.Date, d.Processed, d.Store, d.StoreTo))
                        .Select(d => ToExternal(type, d)));
                }
                else if (type == ExternalDocumentType.CASH_FLOW)
                {
                    result.AddRange(store.CashFlows.Where(c => Passes(filter, c.Date, c.Processed, c.Store)).Select(c => new ExternalCashFlow
                    {
                        RmsDocumentGuid = c.Id, Number = c.Number, Date = c.Date, Proccessed = c.Processed, CashFlowCategory = c.Category,
                        Sum = c.Sum, Comment = c.Comment, DepartmentId = c.Store.DepartmentEntity.Id.ToString(), DepartmentName = c.Store.DepartmentEntity.NameLocal
                    }));
                }
                else if (type == ExternalDocumentType.PROFIT_TAKING_DOCUMENT)
                {
                    result.AddRange(store.Sessions.Where(s => Passes(filter, s.Date, false, s.Store)).Select(ToProfitTaking));
                }
                else if (type == ExternalDocumentType.SESSION_ORDERS)
                {
                    result.AddRange(store.Sessions.Where(s => Passes(filter, s.Date, false, s.Store)).Select(ToOrders));
                }
                else if (type == ExternalDocumentType.EMPLOYEE_TIME_ACCOUNTING)
                {
                    var departments = server.All<Store>().Where(s => Passes(filter, filter.DateTo, false, s)).Select(s => s.DepartmentEntity).Distinct();
                    result.AddRange(departments.Select(d => ToTimeSheet(store, d, filter.DateTo.Date)).Where(d => d.Items.Count > 0));
                }
            }
            return result;
        }

        private static bool Passes(DocumentExportFilter filter, DateTime date, bool processed, params Store[] stores)
        {
            return date >= filter.DateFrom.Date && date < filter.DateTo.Date.AddDays(1) && !(filter.OnlyUnprocessed && processed)
                   && stores.Any(s => s != null && filter.StoreCodesFilter.Contains(s.Code)
                                      && (filter.DepartmentCodesFilter.Count == 0 || filter.DepartmentCodesFilter.Contains(s.DepartmentEntity.Id.ToString())));
        }

        private static ExternalDocument ToExternal(ExternalDocumentType type, StoredDocument d)
        {
            var doc = new ExternalDocument
            {
                Type = type, RmsDocumentGuid = d.Id, Number = d.Number, Date = d.Date, Proccessed = d.Processed,
                CounteragentName = d.Counteragent == null ? null : d.Counteragent.NameLocal
            };
            foreach (var i in d.Items)
            {
                var item = d.StoreTo == null ? new ExternalStoreDocumentItem() : new ExternalInternalTransferItem();
                var transferItem = item as ExternalInternalTransferItem;
                var to = d.StoreTo ?? d.Store;
                if (transferItem != null)
                {
                    transferItem.StoreCodeFrom = d.Store.Code;
                    transferItem.StoreNameFrom = d.Store.NameLocal;
                    transferItem.DepartmentIdFrom = d.Store.DepartmentEntity.Id.ToString();
                    transferItem.DepartmentNameFrom = d.Store.DepartmentEntity.NameLocal;
                }
                Fill(item, doc, to, i.Product, i.Amount, i.Sum, i.NdsPercent);
            }
            return doc;
        }

        /// <summary>
        /// Выручка смены: проданные продукты (суммы со скидкой)
        /// </summary>
        private static ExternalDocument ToProfitTaking(CashSession s)
        {
            var doc = new ExternalProfitTaking
            {
                RmsDocumentGuid = s.Id, Number = s.Number.ToString(CultureInfo.InvariantCulture), Date = s.Date, Proccessed = false,
                SessionNumber = s.Number, CashRegisterNumber = s.CashRegister, SessionFiscalNumber = s.FiscalNumber, CashRegisterSerial = s.Serial,
                TotalSum = s.Items.Sum(i => i.SumAfterDiscount)
            };
            foreach (var sold in s.Items.GroupBy(i => i.Product))
            {
                Fill(new ExternalStoreDocumentItem(), doc, s.Store, sold.Key, sold.Sum(i => i.Amount), sold.Sum(i => i.SumAfterDiscount),
                    sold.First().NdsPercent);
            }
            return doc;
        }

        private static ExternalDocument ToOrders(CashSession s)
        {
            var doc = new ExternalOrdersDocument
            {
                RmsDocumentGuid = s.Id, Number = s.Number.ToString(CultureInfo.InvariantCulture), Date = s.Date, Proccessed = false,
                SessionNumber = s.Number, CashRegisterNumber = s.CashRegister, SessionFiscalNumber = s.FiscalNumber, CashRegisterSerialNumber = s.Serial,
                DepartmentId = s.Store.DepartmentEntity.Id.ToString(), DepartmentName = s.Store.DepartmentEntity.NameLocal
            };
            foreach (var i in s.Items)
            {
                doc.Items.Add(new ExternalOrderDocumentItem
                {
                    Document = doc, OrderNumber = i.OrderNumber, ProductName = i.Product.NameLocal, Amount = i.Amount, DishSum = i.Sum,
                    DishSumAfterDiscount = i.SumAfterDiscount, NdsSum = Nds(i.SumAfterDiscount, i.NdsPercent)
                });
            }
            return doc;
        }

        private static ExternalEmployeeTimeSheetDocument ToTimeSheet(ExportStore store, DepartmentEntity department, DateTime date)
        {
            var doc = new ExternalEmployeeTimeSheetDocument
            {
                Number = "ТБ-" + date.ToString("yyyyMMdd", CultureInfo.InvariantCulture), Date = date, Proccessed = false,
                DepartmentId = department.Id.ToString(), DepartmentName = department.NameLocal
            };
            var hours = store.Hours.Where(h => h.Department.Id == department.Id && h.Date >= new DateTime(date.Year, 1, 1) && h.Date < date.AddDays(1));
            foreach (var employee in hours.GroupBy(h => h.Employee))
            {
                doc.Items.Add(new ExternalEmployeeTimeSheetItem { Document = doc, EmployeeName = employee.Key.NameLocal, Hours = employee.Sum(h => h.Hours) });
            }
            return doc;
        }

        private static void Fill(ExternalStoreDocumentItem item, ExternalDocument doc, Store store, Product product, decimal amount, decimal sum, decimal ndsPercent)
        {
            item.Document = doc;
            item.StoreCode = store.Code;
            item.StoreName = store.NameLocal;
            item.DepartmentId = store.DepartmentEntity.Id.ToString();
            item.DepartmentName = store.DepartmentEntity.NameLocal;
            item.ProductName = product.NameLocal;
            item.Amount = amount;
            item.Sum = sum;
            item.NdsPercent = ndsPercent;
            item.NdsSum = Nds(sum, ndsPercent);
            doc.Items.Add(item);
        }

        /// <summary>
        /// Строка списка документов: приход - на склад документа, расход - со склада, перемещение - с одного на другой
        /// </summary>
        internal static AbstractDocumentListRecord ToRecord(StoredDocument d)
        {
            var incoming = d.Type == DocumentType.INCOMING_INVOICE || d.Type == DocumentType.INCOMING_SERVICE;
            var outgoing = d.Type == DocumentType.OUTGOING_INVOICE || d.Type == DocumentType.SALES_DOCUMENT || d.Type == DocumentType.OUTGOING_SERVICE;
            var record = d.Type == DocumentType.INCOMING_INVOICE ? new IncomingInvoiceListRecord()
                : d.Type == DocumentType.INCOMING_INVENTORY ? new InventoryDocumentListRecord()
                : outgoing ? new OutgoingDocumentListRecord { SalesStore = d.Store }
                : new AccountingDocumentListRecord();
            var sum = d.Items.Sum(i => i.Sum);
            var nds = d.Items.Sum(i => Nds(i.Sum, i.NdsPercent));
            record.DocumentID = d.Id;
            record.Type = d.Type;
            record.Number = d.Number;
            record.Date = d.Date;
            record.DateCreated = d.Date;
            record.Processed = d.Processed;
            record.Comment = d.Comment;
            record.StoresList = new[] { d.Store, d.StoreTo }.Where(s => s != null).ToList();
            record.Sum = sum;
            record.NDSSum = nds;
            record.SumWithoutNds = sum - nds;
            record.Counteragent = d.Counteragent;
            record.StoreFrom = incoming ? null : d.Store;
            record.StoreTo = incoming ? d.Store : d.StoreTo;
            return record;
        }

        /// <summary>
        /// НДС, входящий в сумму
        /// </summary>
        private static decimal Nds(decimal sum, decimal percent)
        {
            return Math.Round(sum * percent / (100 + percent), 2);
        }

        private static DateTime Date(string text)
        {
            return DateTime.ParseExact(text, "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
        }

        private static decimal Number(string text)
        {
            return text.Length == 0 ? 0 : decimal.Parse(text, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Документ склада</summary>
    internal sealed class StoredDocument
    {
        public Guid Id;
        public DocumentType Type;
        public string Number;
        public DateTime Date;
        public bool Processed;
        public Store Store;
        public Store StoreTo;
        public User Counteragent;
        public string Comment;
        public readonly List<StoredItem> Items = new List<StoredItem>();
    }

    /// <summary>Строка документа склада (сумма с НДС)</summary>
    internal sealed class StoredItem
    {
        public Guid Id;
        public Product Product;
        public decimal Amount;
        public decimal Sum;
        public decimal NdsPercent;
    }

    /// <summary>Денежный документ</summary>
    internal sealed class StoredCashFlow
    {
        public Guid Id;
        public string Number;
        public DateTime Date;
        public bool Processed;
        public Store Store;
        public string Category;
        public decimal Sum;
        public string Comment;
    }

    /// <summary>Кассовая смена и блюда её заказов</summary>
    internal sealed class CashSession
    {
        public Guid Id;
        public int Number;
        public int CashRegister;
        public DateTime Date;
        public Store Store;
        public int FiscalNumber;
        public string Serial;
        public readonly List<OrderItem> Items = new List<OrderItem>();
    }

    /// <summary>Блюдо заказа</summary>
    internal sealed class OrderItem
    {
        public int OrderNumber;
        public Product Product;
        public decimal Amount;
        public decimal Sum;
        public decimal SumAfterDiscount;
        public decimal NdsPercent;
    }

    /// <summary>Отработанные часы сотрудника за день</summary>
    internal sealed class WorkedHours
    {
        public User Employee;
        public DepartmentEntity Department;
        public DateTime Date;
        public decimal Hours;
    }
}
