/*
 * Checks the export of back-office documents to CSV files for 1C, from loading them off an
 * in-process server through per-type converters to Csv1CDataSaver, which writes the files and a
 * log. Loader rows are grouped by their Export flag with Convert. Each group goes to the converter
 * registered for its type in the static Csv1CDictionary.DocTypeToConverter, which all tests share,
 * and the converter's Csv1CData goes to the saver with the March 2025 period. Each test instance
 * writes into its own temporary folder, created in the constructor and removed with its contents
 * in Dispose. Written files are read back as cp1251 text split on semicolons.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Brarovo.Data;
using Brarovo.Export;
using Brarovo.Framework.Data;
using Brarovo.Framework.Rpc;
using BrarovoExport.Core;
using Xunit;

namespace Brarovo.Tests
{
    /// <summary>
    /// Выгрузка документов в 1С (001): загрузчик, конвертеры, маска имени файла и запись CSV
    /// </summary>
    public class Export1CTests : IDisposable
    {
        /// <summary>
        /// The loader and the saver both get this period, and it shows up as "01.03.2025 -
        /// 31.03.2025" in log lines.
        /// </summary>
        private static readonly DateInterval March = new DateInterval(new DateTime(2025, 3, 1), new DateTime(2025, 3, 31));

        /// <summary>
        /// A GUID without dashes makes the folder unique to each test instance.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "brarovo-export-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The loader and the saver take a worker state to check for cancellation, and this one
        /// never asks for it.
        /// </summary>
        private readonly NeverCancelled state = new NeverCancelled();

        public Export1CTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // Deleting recursively also removes subfolders such as "quoted".
            Directory.Delete(folder, true);
        }

        [Fact]
        public void Export_WritesOneCsvFilePerType_WithTheServersRowsAndSums_AndTheLog()
        {
            var rows = Loader("01", "02").GetDocuments(true, state);
            // Convert groups the ticked rows into documents per type, and each group's converter
            // is updated and its data paired with the type for saving.
            var data = rows.Convert(row => row.Export).Select(group =>
            {
                var converter = Csv1CDictionary.DocTypeToConverter[group.Key];
                converter.Update(group.Value);
                return Tuple.Create(group.Key, converter.Csv1CData);
            }).ToList();

            var result = new Csv1CDataSaver(folder).ExportData(data, March, state);

            // Eight types have ticked rows, giving eight files.
            Assert.Equal(8, Directory.GetFiles(folder, "*.csv").Length);
            var invoices = Csv("Приходная накладная.csv");
            // Rows after the header are per item, so invoice ПН-0001 with two items appears twice.
            Assert.Equal(new[] { "ПН-0001", "ПН-0001", "ПН-0002" }, invoices.Skip(1).Select(line => line[0]));
            Assert.Equal(7500m, SumOf(invoices, "Сумма"));
            // The cash flow file totals the two cash flows of stores 01 and 02, 850.50 and 15000.
            Assert.Equal(850.50m + 15000m, SumOf(Csv("Движение денежных средств.csv"), "Сумма"));
            // The revenue file total equals the SumWithNds of the revenue row numbered 12.
            Assert.Equal(rows.Single(r => r.Number == "12" && r.DocumentType == "Выручка").SumWithNds, SumOf(Csv("Выручка.csv"), "Сумма"));
            Assert.Contains(rows, r => r.Comment == "Табель сотрудников организации с начала года по 31.03.2025 для структурного подразделения Ресторан");
            // The invoices' result line ends with the period, the document count and the row
            // count: 2 invoices giving 3 rows.
            Assert.EndsWith("01.03.2025 - 31.03.2025 | 2 | 3", result[ExternalDocumentType.INCOMING_INVOICE].Item1);
            // GetLog returns the log text, where each type's entries carry its name in brackets.
            Assert.Contains(" [Приходная накладная] :", Csv1CDataSaver.GetLog(folder));
        }

        [Fact]
        public void Loader_LeavesOutStoresWithoutCode_CollectsCashFlowsIntoOneRow_AndGroupsOnlyTickedRows()
        {
            // Store "Бар" is the one whose Code is empty, so StoresWithEmptyCodes lists it and its
            // documents are left out.
            var loader = Loader("01", "");

            var rows = loader.GetDocuments(true, state);
            // ПН-0001 is the only invoice left once that store is dropped, so unticking it removes
            // the invoice group entirely.
            rows.Single(r => r.Number == "ПН-0001").Export = false;
            var groups = rows.Convert(row => row.Export);

            Assert.Equal(new[] { "Бар" }, loader.StoresWithEmptyCodes.Select(s => s.NameLocal));
            Assert.DoesNotContain(rows, r => r.Number == "АС-0002" || r.Number == "ПН-0002" || r.Number == "ПН-0003");
            // With store 01 alone, the cash flows give one row of 15000.
            Assert.Equal(15000m, rows.Single(r => r.DocumentType == ExternalDocumentType.CASH_FLOW.ToString()).SumWithNds);
            Assert.False(groups.ContainsKey(ExternalDocumentType.INCOMING_INVOICE));
            Assert.Equal(new[] { "РКО-0001" }, groups[ExternalDocumentType.CASH_FLOW].Select(d => d.Number));
        }

        [Fact]
        public void RmsRecord_TakesStoresAndSumsByKindOfRecord()
        {
            var department = new Department(Guid.NewGuid(), "Ресторан");
            var main = new Store(Guid.NewGuid(), "Основной склад", "01", department);
            var bar = new Store(Guid.NewGuid(), "Бар", "02", new Department(Guid.NewGuid(), "Бар"));
            var stores = new List<Store> { main, bar };

            var incoming = new RmsExportDocumentRecord(new IncomingInvoiceListRecord
            {
                StoresList = stores, Sum = 120m, NDSSum = 20m, SumWithoutNds = 100m, Counteragent = new User(Guid.NewGuid(), "Поставщик")
            }, new ExternalDocument());
            var outgoing = new RmsExportDocumentRecord(new OutgoingDocumentListRecord { StoresList = stores, SalesStore = main, StoreTo = bar }, new ExternalDocument());
            var inventory = new RmsExportDocumentRecord(new InventoryDocumentListRecord { StoresList = stores, Sum = 0m, NDSSum = 0m, SumWithoutNds = 0m }, new ExternalDocument());

            // An incoming invoice lists all its stores as StoreTo joined with ", ", takes the
            // counteragent as provider and keeps the three sums.
            Assert.Equal("Основной склад, Бар", incoming.StoreTo);
            Assert.Equal("Поставщик", incoming.Provider);
            Assert.Equal(new decimal?[] { 100m, 20m, 120m }, new[] { incoming.SumWithoutNds, incoming.NdsSum, incoming.SumWithNds });
            // The departments come out as "Бар, Ресторан", not in the order of the stores.
            Assert.Equal("Бар, Ресторан", incoming.Departments);
            // For an outgoing document StoreFrom lists the stores, while StoreTo is only the
            // record's StoreTo.
            Assert.Equal("Основной склад, Бар", outgoing.StoreFrom);
            Assert.Equal("Бар", outgoing.StoreTo);
            // An inventory with zero sums gives null for all three sums.
            Assert.Equal(new decimal?[] { null, null, null }, new[] { inventory.SumWithoutNds, inventory.NdsSum, inventory.SumWithNds });
        }

        [Fact]
        public void Converters_GiveOneRowPerItem_OrTheCashFlowItself_AndEveryColumnIsAPropertyOfItsRow()
        {
            var invoice = Document(ExternalDocumentType.INCOMING_INVOICE, "ПН-1", new DateTime(2025, 3, 3), "Морс", "Чизкейк");
            var cashFlow = new ExternalCashFlow { RmsDocumentGuid = Guid.NewGuid(), Number = "РКО-1", Sum = 5m, Comment = "Сдано в банк" };
            var invoices = Csv1CDictionary.DocTypeToConverter[ExternalDocumentType.INCOMING_INVOICE];
            var cashFlows = Csv1CDictionary.DocTypeToConverter[ExternalDocumentType.CASH_FLOW];

            invoices.Update(new List<ExternalDocument> { invoice });
            cashFlows.Update(new List<ExternalDocument> { cashFlow });

            // The invoice gives one row per item, and each row carries the document number.
            var invoiceRows = invoices.Csv1CData.Records.Cast<ExternalInvoiceDocumentPreviewItem>().ToList();
            Assert.Equal(new[] { "Морс", "Чизкейк" }, invoiceRows.Select(r => r.ProductName));
            Assert.All(invoiceRows, r => Assert.Equal("ПН-1", r.DocumentNumber));
            // DocsInfo holds one entry for the document, with its guid and its 2 items.
            Assert.Equal(Tuple.Create(invoice.RmsDocumentGuid.Value, 2), Tuple.Create(invoices.Csv1CData.DocsInfo.Single().Guid, invoices.Csv1CData.DocsInfo.Single().ItemCount));
            // A cash flow is not split into items, so it gives a single row of its own.
            var cashFlowRow = Assert.IsType<ExternalCashFlowPreviewItem>(cashFlows.Csv1CData.Records.Cast<object>().Single());
            Assert.Equal(new object[] { "РКО-1", 5m, "Сдано в банк" }, new object[] { cashFlowRow.Number, cashFlowRow.Sum, cashFlowRow.Comment });
            foreach (var converter in Csv1CDictionary.DocTypeToConverter.Values)
            {
                // Every registered converter is checked, so each column's FieldName must name a
                // property of that converter's row type.
                Assert.All(converter.Csv1CData.HeadersInfo, column => Assert.NotNull(converter.Type.GetProperty(column.FieldName)));
            }
        }

        [Fact]
        public void FileNameMask_PutsTypeDepartmentAndDatesIntoTheName_OneFilePerName()
        {
            // Bracketed tokens are replaced per row: Date takes the document date and ExportDate
            // the time of export, each with its format.
            var mask = "[DepartmentId]_[DepartmentName]_[DocumentType]_[Date:yyyyMMdd]_[ExportDate:yyyy]";
            var docs = new List<ExternalDocument>
            {
                Document(ExternalDocumentType.WRITEOFF_DOCUMENT, "АС-1", new DateTime(2025, 3, 10), "Пицца"),
                Document(ExternalDocumentType.WRITEOFF_DOCUMENT, "АС-2", new DateTime(2025, 3, 10), "Морс"),
                Document(ExternalDocumentType.WRITEOFF_DOCUMENT, "АС-3", new DateTime(2025, 3, 11), "Чизкейк")
            };

            var saver = new Csv1CDataSaver(folder, mask);
            saver.ExportData(Data(ExternalDocumentType.WRITEOFF_DOCUMENT, docs), March, state);

            // ExportDate comes from the current year, so the expected names are built from
            // DateTime.Now.
            var year = DateTime.Now.Year;
            // Two documents fall on the 10th and one on the 11th, giving two names, and the two
            // documents of the 10th share one file.
            Assert.Equal(new[] { "d1_Ресторан_Акт списания_20250310_" + year + ".csv", "d1_Ресторан_Акт списания_20250311_" + year + ".csv" },
                Directory.GetFiles(folder, "*.csv").Select(Path.GetFileName).OrderBy(n => n));
            // That shared file holds the header plus two rows.
            Assert.Equal(3, Csv("d1_Ресторан_Акт списания_20250310_" + year + ".csv").Count);
            Assert.Contains("_20250310_" + year + ".csv: документов 2, строк 2", saver.ExportedFilesInfoLog.ToString());
        }

        [Fact]
        public void Saver_WritesSemicolonSeparatedCp1251_FormatsValuesByColumn_AndAppendsTheLog()
        {
            var doc = Document(ExternalDocumentType.WRITEOFF_DOCUMENT, "АС-1", new DateTime(2025, 3, 10, 22, 0, 0), "Пицца\r\nМаргарита");
            var saver = new Csv1CDataSaver(folder);

            saver.ExportData(Data(ExternalDocumentType.WRITEOFF_DOCUMENT, new List<ExternalDocument> { doc }), March, state);
            var second = saver.ExportData(Data(ExternalDocumentType.WRITEOFF_DOCUMENT, new List<ExternalDocument> { doc }), March, state);
            var nothing = saver.ExportData(Data(ExternalDocumentType.WRITEOFF_DOCUMENT, new List<ExternalDocument>()), March, state);

            // The expected text has the header, then one row in which the line break in the
            // product name became a space, the amount has four decimals and the sum two, both
            // formatted in the current culture.
            var expected = "Номер документа;Дата документа;Код склада;Склад;Подразделение;Продукт;Количество;Сумма" + Environment.NewLine
                           + "АС-1;10.03.2025 22:00:00;01;Основной склад;Ресторан;Пицца Маргарита;" + 2m.ToString("F4") + ";" + 190.5m.ToString("F2")
                           + Environment.NewLine;
            // Bytes are compared after cp1251 encoding, so the encoding, separators and line
            // endings must match exactly, with no leading mark.
            Assert.Equal(Encoding.GetEncoding(1251).GetBytes(expected), File.ReadAllBytes(Path.Combine(folder, "Акт списания.csv")));
            var log = File.ReadAllLines(Csv1CDataSaver.GetLogFilePath(ExternalDocumentType.WRITEOFF_DOCUMENT, folder), Encoding.GetEncoding(1251));
            Assert.Equal("Дата выгрузки | Время | Период документов | Документов | Строк", log[0]);
            // The log has its header plus one line per export, so two exports of one document give
            // 3 lines and the empty export adds none.
            Assert.Equal(3, log.Length);
            // The second result counts only its own export: 1 document, 1 row.
            Assert.EndsWith("01.03.2025 - 31.03.2025 | 1 | 1", second[ExternalDocumentType.WRITEOFF_DOCUMENT].Item1);
            // Exporting no documents gives an empty result.
            Assert.Empty(nothing);

            // текст с разделителем - в кавычках, кавычки внутри удваиваются
            var quoted = Directory.CreateDirectory(Path.Combine(folder, "quoted")).FullName;
            var juice = Document(ExternalDocumentType.WRITEOFF_DOCUMENT, "АС-2", new DateTime(2025, 3, 10), "Морс; 0,5 \"л\"");
            new Csv1CDataSaver(quoted).ExportData(Data(ExternalDocumentType.WRITEOFF_DOCUMENT, new List<ExternalDocument> { juice }), March, state);
            // "Морс; 0,5 "л"" is written in quotes, with each inner quote doubled.
            Assert.Contains(";\"Морс; 0,5 \"\"л\"\"\";", File.ReadAllText(Path.Combine(quoted, "Акт списания.csv"), Encoding.GetEncoding(1251)));
        }

        /// <summary>
        /// Each call connects the server again, then maps each code to the single store that has
        /// it, so Single fails unless exactly one store matches.
        /// </summary>
        private Csv1CLoader Loader(params string[] storeCodes)
        {
            ServerConnection.Connect(new BackOfficeServer.Server());
            var stores = storeCodes.Select(code => EntityManager.INSTANCE.GetAll<Store>().Single(s => s.Code == code)).ToList();
            return new Csv1CLoader(true, March, ExternalDocumentType.VALUES.ToList(), stores);
        }

        /// <summary>
        /// Each product becomes an item of store 01, department d1, with amount 2 and sum 190.5.
        /// </summary>
        private static ExternalDocument Document(ExternalDocumentType type, string number, DateTime date, params string[] products)
        {
            var doc = new ExternalDocument { Type = type, RmsDocumentGuid = Guid.NewGuid(), Number = number, Date = date };
            foreach (var product in products)
            {
                doc.Items.Add(new ExternalStoreDocumentItem
                {
                    Document = doc, StoreCode = "01", StoreName = "Основной склад", DepartmentId = "d1", DepartmentName = "Ресторан",
                    ProductName = product, Amount = 2m, Sum = 190.5m
                });
            }
            return doc;
        }

        /// <summary>
        /// The converter for the type is updated with the documents, and its data is wrapped in the
        /// list shape that ExportData takes.
        /// </summary>
        private static List<Tuple<ExternalDocumentType, Csv1CData>> Data(ExternalDocumentType type, List<ExternalDocument> docs)
        {
            var converter = Csv1CDictionary.DocTypeToConverter[type];
            converter.Update(docs);
            return new List<Tuple<ExternalDocumentType, Csv1CData>> { Tuple.Create(type, converter.Csv1CData) };
        }

        private List<string[]> Csv(string file)
        {
            // Lines are split on every semicolon without regard to quotes, so this suits only
            // files without quoted fields.
            return File.ReadAllLines(Path.Combine(folder, file), Encoding.GetEncoding(1251)).Select(line => line.Split(';')).ToList();
        }

        private static decimal SumOf(List<string[]> csv, string column)
        {
            // The column is found by name in the header row, and the remaining lines are parsed
            // with decimal.Parse in the current culture.
            var index = Array.IndexOf(csv[0], column);
            return csv.Skip(1).Sum(line => decimal.Parse(line[index]));
        }

        /// <summary>
        /// The worker state reports no cancellation, so loads and exports run to the end.
        /// </summary>
        private sealed class NeverCancelled : IWorkerState
        {
            public bool CancellationPending
            {
                get { return false; }
            }
        }
    }
}
