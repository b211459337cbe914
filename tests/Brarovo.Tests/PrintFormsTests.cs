/*
 * Checks the printed-form builders against documents and sessions on an in-process back-office
 * server. Builders fetch document ids or infos, sub-reports turn them into report factories, and
 * the tests read the factories' containers: one header key per form with its item rows. Some tests
 * build documents in memory and pass them to GetData with item costs keyed by item id. The
 * department provider is swapped for the Mode stub in the constructor and put back in Dispose,
 * since header and multi-store behaviour depend on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.BackApi.Core.Departments;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Data;
using Brarovo.Framework.Rpc;
using Brarovo.UI.PrintTemplates;
using Brarovo.UI.PrintTemplates.Documents.OP12;
using Brarovo.UI.PrintTemplates.Documents.OP21;
using Brarovo.UI.PrintTemplates.Documents.ProductsExpenseList;
using Brarovo.UI.PrintTemplates.Documents.Torg16;
using Brarovo.UI.PrintTemplates.Reports.OP6;
using Brarovo.UI.PrintTemplates.Reports.Vintage;
using Brarovo.UI.PrintTemplates.Utils;
using Xunit;

namespace Brarovo.Tests
{
    /// <summary>
    /// Печатные формы (011): построители форм по данным сервера, их группировка и суммы, шапка организации
    /// </summary>
    public class PrintFormsTests : IDisposable
    {
        /// <summary>
        /// Ids of cash sessions held by the test server, used by the Op6 variants.
        /// </summary>
        private static readonly Guid Session = new Guid("8bd8e9f3-4c3e-41f6-a214-3f8f62018f57");

        private static readonly Guid PastrySession = new Guid("eff10278-931f-46ae-bc3a-8d1c3c32e1b5");

        /// <summary>
        /// Start of the one-month period that Infos and the pastry tests read.
        /// </summary>
        private static readonly DateTime June = new DateTime(2025, 6, 1);

        /// <summary>
        /// The provider in place before the test, restored by Dispose; xUnit builds a new instance
        /// for each test, so every test starts in single-restaurant mode.
        /// </summary>
        private readonly IMultiDepartmentsProvider mode = MultiDepartmentsProvider.Instance;

        public PrintFormsTests()
        {
            MultiDepartmentsProvider.Instance = new Mode(true, false);
            ServerConnection.Connect(new BackOfficeServer.Server());
        }

        public void Dispose()
        {
            MultiDepartmentsProvider.Instance = mode;
        }

        private static Store Store(string name)
        {
            // Single throws unless exactly one store has this name in the entity cache.
            return EntityManager.INSTANCE.GetAll<Store>().Single(s => s.NameLocal == name);
        }

        private static Product Product(string name)
        {
            return EntityManager.INSTANCE.GetAll<Product>().Single(p => p.NameLocal == name);
        }

        /// <summary>
        /// Groups the ids of the store's documents in the period by document type, the shape the
        /// document sub-reports take; the filter is usually the sub-report's own FilterCriteria.
        /// </summary>
        private static Dictionary<DocumentType, List<Guid>> TypeIds(Store store, DateTime from, DateTime to, Func<DocumentType, bool> filter)
        {
            return ServiceClientFactory.DocumentService.GetDocumentsRecords(from, to).CallSync()
                .Where(r => r.StoresList.Contains(store) && filter(r.Type))
                .GroupBy(r => r.Type).ToDictionary(g => g.Key, g => g.Select(r => r.DocumentID.Value).ToList());
        }

        private static List<ReportDocumentInfo> Infos(Store store, Func<DocumentType, bool> filter)
        {
            // Builds the document infos that the sales and write-off builders take, always for the
            // fixed one-month period.
            return ServiceClientFactory.DocumentService.GetDocumentsRecords(June, June.AddMonths(1)).CallSync()
                .Where(r => r.StoresList.Contains(store) && filter(r.Type))
                .Select(r => new ReportDocumentInfo { Id = r.DocumentID.Value, Stores = r.StoresList, DocumentDateTime = r.Date.Value, DocumentNumber = r.Number })
                .ToList();
        }

        [Fact]
        public void FormsOfThePeriodsDocumentsAndOfTheSession_HoldTheServersRowsAndTotals()
        {
            var store = Store("Основной склад");
            var may = new DateTime(2025, 5, 1);

            var op12 = (OP12MultiReportFactory)new DocumentWithCostReportBuilder(
                new Op12SubReport(TypeIds(store, may, may.AddMonths(1), Op12SubReport.FilterCriteria))).BuildReport();
            var torg16 = (Torg16MultiReportFactory)new DocumentWithCostReportBuilder(
                new Torg16SubReport(TypeIds(store, may, may.AddMonths(1), Torg16SubReport.FilterCriteria))).BuildReport();
            var op6 = (OP6MultiReportFactory)new OlapReportBuilder(new Op6OlapReport(Session, new DateTime(2025, 5, 12))).BuildReport();
            // The following month has no matching documents on this store, which is used to check
            // the summary form of an empty period.
            var empty = new DocumentWithCostReportBuilder(new Op12SubSummaryReport(TypeIds(store, may.AddMonths(1), may.AddMonths(2), Op12SubReport.FilterCriteria),
                new[] { store }, "июнь")).BuildReport();

            Assert.Equal(new[] { "АР-0001", "РН-0002" }, op12.Containers.Keys.Select(k => k.Number));
            var sale = op12.Containers.First();
            var mors = sale.Value.Single(i => i.Name == "Морс клюквенный");
            // Sum is 3 × 10 = 30 and fact sum 3 × 4.50 = 13.50.
            Assert.Equal(new[] { 3m, 10.00m, 30.00m, 4.50m, 13.50m }, new[] { mors.Amount, mors.Price, mors.Sum, mors.FactCost, mors.FactSum });
            Assert.Equal(318.30m, sale.Key.TotalSum);
            var text = PrintForm.ToText(op12.CreateForms());
            // The rendered text keeps the table layout, with the row's position number and the
            // amount and prices right-aligned.
            Assert.Contains("| 2 | Морс клюквенный |     |                            |          3 |        10.00 |         30.00 |", text);
            Assert.Contains("Итого по учётным ценам: 318.30 (Триста восемнадцать рублей 30 копеек)", text);

            Assert.Equal(new[] { "АР-0001", "АС-0003", "РН-0002" }, torg16.Containers.Keys.Select(k => k.Number));
            // The second key in number order is the write-off, whose account and sum in words come
            // from the server.
            var writeoff = torg16.Containers.Keys.ElementAt(1);
            Assert.Equal(new[] { "Питание персонала", "44.01", "Сто пятьдесят шесть рублей 90 копеек" }, new[] { writeoff.Account, writeoff.AccountCode, writeoff.SumText });

            var session = op6.Containers.Single();
            Assert.Equal("Основной склад", session.Key.Sender);
            // Rows are sorted after joining, since the order the OLAP data comes back in isn't
            // relied on.
            Assert.Equal(new[] { "Морс клюквенный Оплата по договору 3", "Морс клюквенный Питание персонала 1", "Пицца Маргарита Оплата по договору 2",
                "Пицца Маргарита Питание персонала 2" }, session.Value.Select(i => i.ProductName + " " + i.PaymentType + " " + i.Amount).OrderBy(s => s));

            var nothing = ((OP12MultiReportFactory)empty).Containers.Single();
            // An empty period still yields one form, with no rows and a zero total in words.
            Assert.Empty(nothing.Value);
            Assert.Equal("Ноль рублей 00 копеек", nothing.Key.TotalSumText);
        }

        [Fact]
        public void SummaryForms_GroupTheDocumentsItemsByProduct_AndSumAmountsSalesAndCosts()
        {
            var store = Store("Основной склад");
            var mors = Product("Морс клюквенный");
            var sale = new SalesDocument(Guid.NewGuid(), "1", new DateTime(2025, 5, 1), null, store, null);
            sale.Items.Add(new SalesDocumentItem(Guid.NewGuid(), mors, 3m, null, null, 10m, 30m, 0m));
            var invoice = new OutgoingInvoice(Guid.NewGuid(), "1", new DateTime(2025, 5, 1), null, store, null);
            invoice.Items.Add(new OutgoingInvoiceItem(Guid.NewGuid(), mors, 1m, null, null, 12m, 12m, 2m));
            var writeoff = new WriteoffDocument(Guid.NewGuid(), "2", new DateTime(2025, 5, 2), null, store, null);
            writeoff.Items.Add(new IncomingDocumentItem(Guid.NewGuid(), mors, 2m));
            // Costs are keyed by item id: 13.5 for the sale item, 4.5 for the invoice item and 10
            // for the write-off item.
            var costs = new[] { sale.Items[0].Id, invoice.Items[0].Id, writeoff.Items[0].Id }.Zip(new[] { 13.5m, 4.5m, 10m }, Tuple.Create)
                .ToDictionary(c => c.Item1, c => c.Item2);
            var source = new Dictionary<DocumentType, List<AbstractDocument>>
            {
                { DocumentType.SALES_DOCUMENT, new List<AbstractDocument> { sale } },
                { DocumentType.OUTGOING_INVOICE, new List<AbstractDocument> { invoice } }
            };

            // Passing null ids to the constructor is enough here, because GetData takes the
            // documents directly.
            var perDocument = (OP12MultiReportFactory)new Op12SubReport(null).GetData(source, costs);
            // The summary merges both documents into one product row: amount 3 + 1 = 4, sum 30 +
            // 12 = 42, and fact sum 13.5 + 4.5 = 18.
            var op12 = ((OP12MultiReportFactory)new Op12SubSummaryReport(null, new[] { store }, "май").GetData(source, costs)).Containers.Single();
            // The write-off is added only now, so the OP-12 results above come from the sale and
            // invoice alone.
            source.Add(DocumentType.WRITEOFF_DOCUMENT, new List<AbstractDocument> { writeoff });
            var torg16 = ((Torg16MultiReportFactory)new Torg16SubSummaryReport(null, new[] { store }, "май").GetData(source, costs)).Containers.Single();

            Assert.Equal(2, perDocument.Containers.Count);
            var row = op12.Value.Single();
            Assert.Equal(new[] { 4m, 11m, 44m, 4.5m, 18m }, new[] { row.Amount, row.Price, row.Sum, row.FactCost, row.FactSum });
            Assert.Equal(18m, op12.Key.TotalSum);
            var written = torg16.Value.Single();
            // TORG-16 adds the write-off: amount 3 + 1 + 2 = 6, cost 13.5 + 4.5 + 10 = 28, and
            // unit cost 28 / 6 rounded to 4.67.
            Assert.Equal(new[] { 6m, 4.67m, 28m }, new[] { written.Amount, written.UnitCost, written.CostWhole });
            Assert.Equal("Двадцать восемь рублей 00 копеек", torg16.Key.SumText);
        }

        [Fact]
        public void Op21_CountsPackagesOfSalesOnly_AndRejectsOtherDocuments()
        {
            var store = Store("Основной склад");
            var mors = Product("Морс клюквенный");
            var box = new Container(Guid.NewGuid(), "ящик", 12m);
            // Adding a box of 12 to the cached product lets the first sale item be counted in
            // packages.
            mors.Containers.Add(box);
            var sale = new SalesDocument(Guid.NewGuid(), "1", new DateTime(2025, 5, 1), null, store, null);
            sale.Items.Add(new SalesDocumentItem(Guid.NewGuid(), mors, 24m, null, box.Id, 10m, 240m, 0m));
            sale.Items.Add(new SalesDocumentItem(Guid.NewGuid(), mors, 3m, null, null, 10m, 30m, 0m));
            var writeoff = new WriteoffDocument(Guid.NewGuid(), "2", new DateTime(2025, 5, 2), null, store, null);
            writeoff.Items.Add(new IncomingDocumentItem(Guid.NewGuid(), mors, 2m));
            var invoice = new OutgoingInvoice(Guid.NewGuid(), "3", new DateTime(2025, 5, 3), null, store, null);
            // The second sale item has no cost entry, so its cost is expected to be 0.
            var costs = new Dictionary<Guid, decimal> { { sale.Items[0].Id, 108m }, { writeoff.Items[0].Id, 9m } };

            var op21 = (OP21MultiReportFactory)new Op21SubReport(null).GetData(new Dictionary<DocumentType, List<AbstractDocument>>
            {
                { DocumentType.SALES_DOCUMENT, new List<AbstractDocument> { sale } },
                { DocumentType.WRITEOFF_DOCUMENT, new List<AbstractDocument> { writeoff } }
            }, costs);
            var error = Assert.Throws<BrarovoException>(() => new Op21SubReport(null).GetData(new Dictionary<DocumentType, List<AbstractDocument>>
            {
                { DocumentType.OUTGOING_INVOICE, new List<AbstractDocument> { invoice } }
            }, costs));

            var sold = op21.Containers.First();
            Assert.True(sold.Key.IsCashSale);
            // 24 units in boxes of 12 give 2 packages, and the item without a container reports
            // its 3 units as packages; cost 108 / 24 = 4.5 per unit.
            Assert.Equal(new[] { 2m, 3m }, sold.Value.Select(i => i.PackageAmount));
            Assert.Equal(new[] { 4.5m, 0m }, sold.Value.Select(i => i.Cost));
            var written = op21.Containers.Last();
            Assert.False(written.Key.IsCashSale);
            // The write-off row: 2 units, no packages, unit cost 9 / 2 = 4.5, and whole cost 9.
            Assert.Equal(new[] { 2m, 0m, 4.5m, 9m, 0m }, new[] { written.Value.Single().AmountInMeasureUnit, written.Value.Single().PackageAmount,
                written.Value.Single().Cost, written.Value.Single().CostWhole, written.Value.Single().CostPriceSummary });
            // The message names the rejected document's type.
            Assert.Equal("Incorrect document type Расходная накладная", error.Message);
        }

        [Fact]
        public void ConceptionOp6_AddsZeroRowsForTheConceptionsPaymentTypesWithoutOrders_AndCountsExpensesNegative()
        {
            var op6 = (OP6MultiReportFactory)new OlapReportBuilder(new ConceptionOp6OlapReport(Session, new DateTime(2025, 5, 12))).BuildReport();

            var form = op6.Containers.Single();
            Assert.Equal("Ресторан на Садовой", form.Key.Conception);
            // Expenses appear with negative amounts, and each payment type of the conception
            // without orders gets a zero row for every product.
            Assert.Equal(new[] { "Морс клюквенный Оплата по договору -3", "Морс клюквенный Питание персонала -1", "Морс клюквенный Представительские расходы 0",
                "Пицца Маргарита Оплата по договору -2", "Пицца Маргарита Питание персонала -2", "Пицца Маргарита Представительские расходы 0" },
                form.Value.Select(i => i.ProductName + " " + i.PaymentType + " " + i.Amount).OrderBy(s => s));
        }

        [Fact]
        public void Op21Builder_GivesAFormPerSaleOrWriteoff_AndTheSummarySumsThemByProduct()
        {
            var pastry = Store("Склад кондитерской");
            var typeIds = TypeIds(pastry, June, June.AddMonths(1), Op21SubReport.FilterCriteria);

            var perDocument = (OP21MultiReportFactory)new DocumentWithCostReportBuilder(new Op21SubReport(typeIds)).BuildReport();
            var summary = ((OP21MultiReportFactory)new DocumentWithCostReportBuilder(new Op21SubSummaryReport(typeIds, new[] { pastry }, "июнь"))
                .BuildReport()).Containers.Single();

            // The per-document forms are listed in the order the builder returns them, with sales
            // marked as cash sales and the write-off not.
            Assert.Equal(new[] { "АР-0003 True", "АС-0004 False", "АР-0004 True" }, perDocument.Containers.Keys.Select(k => k.Number + " " + k.IsCashSale));
            var cake = summary.Value.Single(i => i.Product == "Чизкейк");
            // Whole cost is 9 × 98 = 882.
            Assert.Equal(new[] { 9m, 7m, 98m, 882m, 1820m }, new[] { cake.AmountInMeasureUnit, cake.PackageAmount, cake.Cost, cake.CostWhole, cake.CostPriceSummary });
        }

        [Fact]
        public void SalesBuilder_GivesAReportPerDocument_AndTheSummarySumsSalesByProduct()
        {
            var pastry = Store("Склад кондитерской");
            var infos = Infos(pastry, SalesSubReport.FilterCriteria);

            var perDocument = (SalesMultiReportFactory)new SalesReportBuilder(new SalesSubReport(infos)).BuildReport();
            var summary = ((SalesMultiReportFactory)new SalesReportBuilder(new SalesSubSummaryReport(infos, new[] { pastry }, "июнь")).BuildReport())
                .Containers.Single();

            Assert.Equal(3, perDocument.Containers.Count);
            var sold = perDocument.Containers.First().Value.Single();
            // Total plus VAT is 945.45 + 94.55 = 1040 = 4 × 260, and profit is 945.45 − 392 =
            // 553.45.
            Assert.Equal(new[] { 4m, 260m, 945.45m, 94.55m, 392m, 553.45m }, new[] { sold.Amount, sold.Price, sold.Total, sold.TotalVat, sold.CostTotal, sold.Profit });
            Assert.Equal(new[] { "Морс клюквенный", "Чизкейк" }, summary.Value.Select(i => i.ProductName));
            // Amount and total with VAT of each product, flattened in the summary's product order.
            Assert.Equal(new[] { 2m, 240m, 9m, 2016m }, summary.Value.SelectMany(i => new[] { i.Amount, i.TotalWithVat }));
        }

        [Fact]
        public void WriteOffBuilder_ListsEachDocumentsExpense_AndTheSummarySumsItByProduct()
        {
            var pastry = Store("Склад кондитерской");
            var infos = Infos(pastry, WriteOffSubReport.FilterCriteria);

            var perDocument = (ProductsExpenseListMultiReportFactory)new WriteOffReportBuilder(new WriteOffSubReport(infos)).BuildReport();
            var summary = ((ProductsExpenseListMultiReportFactory)new WriteOffReportBuilder(new WriteOffSubSummaryReport(infos, new[] { pastry }, "июнь"))
                .BuildReport()).Containers.Single();

            var writeoff = perDocument.Containers.Single(c => c.Key.Number == "АС-0004").Value.Single();
            // Sum is 2 × 98 = 196.
            Assert.Equal(new[] { 2m, 98m, 196m }, new[] { writeoff.Amount, writeoff.Price, writeoff.Sum });
            Assert.Equal(new[] { "Чизкейк", "Морс клюквенный" }, summary.Value.Select(i => i.Name));
            // Summary rows hold the amount and the sum of each product: 9 cheesecakes for 882 and
            // 2 drinks for 9.
            Assert.Equal(new[] { 9m, 882m, 2m, 9m }, summary.Value.SelectMany(i => new[] { i.Amount, i.Sum }));
        }

        [Fact]
        public void Op6Variants_GroupTheSessionByStore_AndByHourOfClosing()
        {
            var date = new DateTime(2025, 6, 10);

            var byStore = (OP6MultiReportFactory)new OlapReportBuilder(new ExtraOp6OlapReport(PastrySession, date)).BuildReport();
            var hourly = (OP6MultiReportFactory)new OlapReportBuilder(new HourlyConceptionOp6OlapReport(PastrySession, date)).BuildReport();

            var store = byStore.Containers.Single();
            Assert.Equal("Склад кондитерской", store.Key.Sender);
            Assert.Equal(-6m, store.Value.Single(i => i.ProductName == "Чизкейк" && i.PaymentType == "Выпечка на заказ").Amount);
            var cakes = hourly.Containers.Single(c => c.Key.Conception == "Кондитерская на Тверской").Value.Where(i => i.ProductName == "Чизкейк").ToList();
            // Hours 10 through 22 are checked, with hours that have no rows summing to 0.
            Assert.Equal(new[] { 2m, 0, 0, 0, 3m, 0, 0, 0, 0, 0, 0, 0, 1m }, Enumerable.Range(10, 13).Select(h => cakes.Where(i => i.NumericHour == h).Sum(i => i.Amount)));
            // The hourly and grand totals for cheesecake are read from their rows by payment type
            // name.
            Assert.Equal(new[] { 6m, 5m }, new[] { "Итого за час", "Итого" }.Select(total => cakes.Single(i => i.PaymentType == total).Amount));
        }

        [Fact]
        public void Header_NamesTheLegalEntityAndDepartments_ByTheRestaurantOrChainMode()
        {
            var main = Store("Основной склад");
            var bar = Store("Бар");
            var pastry = Store("Склад кондитерской");

            // In single-restaurant mode the header uses the legal entity of the department holding
            // the stores and lists the stores under it.
            var restaurant = PrintTemplateHeaderSettingsHelper.Create(main, bar);
            MultiDepartmentsProvider.Instance = new Mode(false, true);
            // In chain mode, stores of two departments name both legal entities, and the INN is
            // left blank.
            var twoEntities = PrintTemplateHeaderSettingsHelper.Create(main, pastry);
            var oneEntity = PrintTemplateHeaderSettingsHelper.Create(main);
            // Stores covering all departments give the chain-wide name and "all departments".
            var allStores = PrintTemplateHeaderSettingsHelper.Create(main, bar, pastry);
            MultiDepartmentsProvider.Instance = new Mode(false, false);
            // With neither mode set, the helper has no strategy and throws.
            var error = Assert.Throws<BrarovoException>(() => PrintTemplateHeaderSettingsHelper.Create(main));

            Assert.Equal(new[] { "ООО «Брарово»", "Ресторан", "Ресторан (Основной склад, Бар)", "7701234567", "770101001", "Москва, ул. Садовая, 1" },
                new[] { restaurant.Name, restaurant.OrgDepartment, restaurant.Department, restaurant.JurPersonSettings.Inn, restaurant.JurPersonSettings.Kpp,
                    restaurant.JurPersonSettings.Address });
            Assert.Equal(new[] { "ООО «Брарово» (Ресторан), ООО «Брарово Десерт» (Кондитерская)", "Ресторан, Кондитерская",
                "Ресторан (Основной склад), Кондитерская (Склад кондитерской)", "" },
                new[] { twoEntities.Name, twoEntities.OrgDepartment, twoEntities.Department, twoEntities.JurPersonSettings.Inn });
            Assert.Equal(new[] { "ООО «Брарово»", "Ресторан (Основной склад)", "7701234567" },
                new[] { oneEntity.Name, oneEntity.Department, oneEntity.JurPersonSettings.Inn });
            Assert.Equal(new[] { "Брарово", "Все подразделения", "Все подразделения", "" },
                new[] { allStores.Name, allStores.OrgDepartment, allStores.Department, allStores.JurPersonSettings.Inn });
            Assert.Equal("В методе PrintTemplateHeaderSettingsHelper нужно доопределить стратегию.", error.Message);
        }

        /// <summary>
        /// Режим бэк-офиса: отдельное предприятие или сеть
        /// </summary>
        private sealed class Mode : IMultiDepartmentsProvider
        {
            /// <summary>
            /// rms and chain set the two mode flags that the header helper and the multi-store code
            /// read.
            /// </summary>
            public Mode(bool rms, bool chain)
            {
                IsRms = rms;
                IsChain = chain;
            }

            public bool IsChain { get; private set; }

            public bool IsRms { get; private set; }

            public bool IsChainSingleDepartmentMode
            {
                get { return false; }
            }

            public IEnumerable<DepartmentEntityInfo> GetChainOrRmsDepartments()
            {
                // Department lists are always empty; the tests that use this stub don't rely on
                // them.
                return new DepartmentEntityInfo[0];
            }

            public IEnumerable<DepartmentEntityInfo> GetNotDeletedDepartments()
            {
                return new DepartmentEntityInfo[0];
            }

            public IEnumerable<DepartmentEntityInfo> GetWorkingDepartments()
            {
                return new DepartmentEntityInfo[0];
            }
        }
    }
}
