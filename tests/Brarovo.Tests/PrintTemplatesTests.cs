/*
 * Exercises the print-template pipeline against a server that runs on a private copy of the data
 * file. The constructor gives each test a fresh folder and a new server connection, and Dispose
 * removes the folder, so templates that one test stores never reach another. Records pulls every
 * document list record and keeps one type. Models feeds those records to a data provider in the
 * order it is used here: set the records, fill the data, then convert. Later tests store templates
 * through TemplateDirector, reconnect to a new server on the same file to prove they persist, and
 * then print or edit them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brarovo.Common.Models;
using Brarovo.Data;
using Brarovo.Framework.Rpc;
using Brarovo.UI.PrintTemplates.Core;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Core.Providers;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Documents.InternalTransfer;
using Brarovo.UI.PrintTemplates.Models.Documents.OutgoingInvoice;
using Brarovo.UI.PrintTemplates.Models.Documents.Production;
using Brarovo.UI.PrintTemplates.Models.Documents.Writeoff;
using Stimulsoft.Report;
using Stimulsoft.Report.Dictionary;
using Xunit;

namespace Brarovo.Tests
{
    /// <summary>
    /// Шаблоны печати (003): провайдеры данных и модели печати, описание бизнес-объектов шаблона, создание шаблона,
    /// его хранение на сервере и печать документов через него
    /// </summary>
    public class PrintTemplatesTests : IDisposable
    {
        /// <summary>
        /// The Guid in "N" format (32 hex digits, no dashes) makes the folder unique for each
        /// instance, and xUnit creates a new class instance for every test.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "brarovo-templates-" + Guid.NewGuid().ToString("N"));

        private readonly string dataFile;

        public PrintTemplatesTests()
        {
            Directory.CreateDirectory(folder);
            // The server writes templates, renames and deletion marks into this copy, so the file
            // shipped beside the test assembly stays unchanged between tests.
            dataFile = Path.Combine(folder, "BackOfficeServer.data");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BackOfficeServer.data"), dataFile);
            // Every test starts connected to a server over the copied file; tests that check
            // persistence connect again to the same file.
            ServerConnection.Connect(new BackOfficeServer.Server(dataFile));
        }

        public void Dispose()
        {
            // A recursive delete also removes whatever the tests or the server wrote into the
            // folder, such as pages.txt and the templates file.
            Directory.Delete(folder, true);
        }

        private static List<AbstractDocumentListRecord> Records(DocumentType type)
        {
            // The 2000–2100 range is wide enough to take every dated record, and filtering by type
            // happens on this side after the call returns.
            return ServiceClientFactory.DocumentService.GetDocumentsRecords(new DateTime(2000, 1, 1), new DateTime(2100, 1, 1)).CallSync()
                .Where(record => record.Type == type).ToList();
        }

        private static List<T> Models<T>(IDocumentTemplateDataProvider provider, DocumentType type)
        {
            provider.SetServerRecords(Records(type));
            provider.FillData();
            // Cast<T> throws InvalidCastException if the provider returns a model of another type,
            // so a wrong provider fails here.
            return provider.ConvertToModels().Cast<T>().ToList();
        }

        [Fact]
        public void DocumentProviders_MapTheServersDocumentsToPrintModels()
        {
            var outgoing = Models<ModelOutgoingInvoice>(new OutgoingInvoiceDataProvider(), DocumentType.OUTGOING_INVOICE);
            // Assert.Equal on sequences also fixes the order, so the invoices must come back as
            // РН-0001 then РН-0002.
            Assert.Equal(new[] { "РН-0001", "РН-0002" }, outgoing.Select(model => model.Properties.Number));
            var banquet = outgoing[1].Properties;
            Assert.Equal("ООО Кейтеринг-Сервис", banquet.Buyer.Name);
            Assert.Equal(CounteragentType.CLIENT._Value, banquet.BuyerType.Name);
            Assert.Equal("Основной склад", banquet.DefaultStore.Name);
            Assert.Equal(new[] { "Пицца Маргарита", "Пицца Пепперони", "Морс клюквенный" }, outgoing[1].Items.Select(item => item.Product.Name));
            var pizza = outgoing[1].Items[0];
            // The figures are consistent: Amount 4 × SumContainer 450 = SumTotal 1800, and
            // SumWithoutNds 1500 + NdsSum 300 = 1800.
            Assert.Equal(new[] { 4m, 450m, 1800m, 1500m, 300m }, new[] { pizza.Amount, pizza.SumContainer, pizza.SumTotal, pizza.SumWithoutNds, pizza.NdsSum });

            // Акт списания: дата из свойства Datе (с кириллической «е»), себестоимость строк - с сервера
            var writeoff = Models<ModelWriteoff>(new WriteoffDataProvider(), DocumentType.WRITEOFF_DOCUMENT).Single(model => model.Properties.Number == "АС-0003");
            Assert.Equal(new DateTime(2025, 5, 12, 22, 0, 0), writeoff.Properties.Date);
            Assert.Equal("Питание персонала", writeoff.Properties.AccountTo.Name);
            Assert.Equal(new[] { 152.40m, 4.50m }, writeoff.Items.Select(item => item.CostPriceSum.Value));
            // The first writeoff row has a CostPrice equal to its CostPriceSum of 152.40.
            Assert.Equal(152.40m, writeoff.Items[0].CostPrice.Value);

            // Single() also asserts that the server holds exactly one internal transfer.
            var transfer = Models<ModelInternalTransfer>(new InternalTransferDataProvider(), DocumentType.INTERNAL_TRANSFER).Single();
            Assert.Equal(new[] { "Склад кондитерской", "Основной склад" }, new[] { transfer.Properties.StoreFrom.Name, transfer.Properties.StoreTo.Name });
            Assert.Equal(6m, transfer.Items.Single().Amount);
        }

        [Fact]
        public void Providers_KeepProductionStores_AndSourceNatureCodes()
        {
            // Both stores are built locally, and the provider gets an empty record list, so the
            // header's stores can only come from the passed ProductionProperties.
            var kitchen = new Store(Guid.NewGuid(), "Кухня", "03", null);
            var hall = new Store(Guid.NewGuid(), "Зал", "04", null);
            var production = (ModelProduction)new ProductionDataProvider(new List<IncomingDocumentRecord>(),
                new ProductionProperties { Number = "АП-1", StoreFrom = kitchen, StoreTo = hall }).ConvertToModels().Single();
            Assert.Equal(new[] { "Кухня", "Зал" }, new[] { production.Properties.StoreFrom.Name, production.Properties.StoreTo.Name });

            var russia = new SourceNature(Guid.NewGuid(), "643", "Россия", "RUS", "RU").ToModelSourceNature();
            Assert.Equal(new[] { "RUS", "RU" }, new[] { russia.ThreeLettersCode, russia.TwoLettersCode });
        }

        [Fact]
        public void TemplateCreator_DescribesTheModelsBusinessObjects_MergingTheSharedOnes()
        {
            // Two models of different document types go into one template, which must still expose
            // a single header and a single rows object.
            var report = new TemplateCreator().Create("Накладные", new List<IModelTemplate> { new ModelOutgoingInvoice(), new ModelWriteoff() });

            var objects = report.Dictionary.BusinessObjects.Cast<StiBusinessObject>().ToDictionary(o => o.Name);
            // The comparison covers order as well as names: Properties comes before Items, and no
            // other top-level object may appear.
            Assert.Equal(new[] { "Properties", "Items" }, objects.Keys);
            var properties = objects["Properties"];
            var number = properties.Columns.Cast<StiDataColumn>().Single(column => column.Name == "Number");
            Assert.Equal("Номер", number.Alias);
            // Общий тип шапки: поля обеих моделей (покупатель - только у накладной, получатель - только у списания), общие - один раз
            var children = properties.BusinessObjects.Cast<StiBusinessObject>().Select(o => o.Name).ToList();
            // Comparing the list with its Distinct() proves that no child name repeats after the
            // two header types are merged.
            Assert.Equal(children.Distinct(), children);
            Assert.Contains("Buyer", children);
            Assert.Contains("StoreTo", children);
            Assert.Contains("AccountTo", children);
            var itemChildren = objects["Items"].BusinessObjects.Cast<StiBusinessObject>().Select(o => o.Name).ToList();
            Assert.Contains("Product", itemChildren);
            Assert.Contains("Store", itemChildren);

            // Одна модель: бизнес-объект описан её типом, подпись - из его описания
            var single = new TemplateCreator().Create("Списание", new List<IModelTemplate> { new ModelWriteoff() });
            Assert.Equal("Документ", single.Dictionary.BusinessObjects.Cast<StiBusinessObject>().First().Alias);
        }

        [Fact]
        public void NewTemplate_IsKeptByTheServer_OverwrittenByName_AndPrintsTheDocumentsThroughItsCommand()
        {
            // The same name is used twice, so the second Invoke tests overwriting rather than
            // adding.
            var director = new TemplateDirector(null);
            var first = director.Invoke(new List<IModelTemplate> { new ModelWriteoff() }, "Акты списания");
            var second = director.Invoke(new List<IModelTemplate> { new ModelWriteoff(), new ModelInternalTransfer() }, "Акты списания");
            // An equal Guid shows that the second template replaced the first under the same
            // identity.
            Assert.Equal(first.Guid, second.Guid);

            // Перезапуск: сервер читает шаблоны из своего файла
            ServerConnection.Connect(new BackOfficeServer.Server(dataFile));
            // The package is read through a new director on a new server, so it proves the
            // template reached the file; Single proves the overwrite left one package.
            var package = Assert.Single(new TemplateDirector(null).Repository.LoadAll());
            // The models are those of the second Invoke, in the order they were passed.
            Assert.Equal(new[] { TemplateModelType.Writeoff, TemplateModelType.InternalTransfer }, package.Models.Select(model => model.Type).ToArray());
            // The test never sets a user name, so the modifying user recorded here comes from the
            // server side.
            Assert.Equal("Оператор Анна", package.Modify.UserName);

            // Only the first two writeoffs are printed; the checks at the end look for exactly
            // their numbers.
            var records = Records(DocumentType.WRITEOFF_DOCUMENT).Take(2).ToList();
            // The factory ignores its argument and gives every call a fresh provider that holds
            // the captured records.
            var command = Assert.Single(new TemplateCommandManager(new TemplateDirector(null)).GetCommandsByType(TemplateModelType.Writeoff, data =>
            {
                var provider = new WriteoffDataProvider();
                provider.SetServerRecords(records);
                return provider;
            }));
            Assert.Equal("Акты списания", command.Text);

            string pages = null;
            var file = Path.Combine(folder, "pages.txt");
            // The handler runs when the report engine raises ShowingReport; it saves the rendered
            // pages to a file and reads that file back as text for the Contains checks.
            EventHandler save = (sender, e) =>
            {
                ((StiReport)sender).SaveRenderedPages(file);
                pages = File.ReadAllText(file);
            };
            // A snapshot of the open forms lets the finally block close only the windows that the
            // command opened.
            var forms = Application.OpenForms.Cast<Form>().ToList();
            StiOptions.Engine.GlobalEvents.ShowingReport += save;
            try
            {
                command.Execute();
            }
            finally
            {
                // StiOptions.Engine.GlobalEvents is static, so the handler must be removed even on
                // failure or it would fire in later tests.
                StiOptions.Engine.GlobalEvents.ShowingReport -= save;
                Application.OpenForms.Cast<Form>().Except(forms).ToList().ForEach(form => form.Close());
            }

            Assert.Contains("Номер: АС-0001", pages);
            Assert.Contains("Номер: АС-0002", pages);
            Assert.Contains("Пицца Маргарита", pages);
        }

        [Fact]
        public void EditorSave_ThatTheServerFails_IsNotReportedAsSaved_AndKeepsTheWindowOpen()
        {
            // The template is stored while the templates file can still be written.
            var package = new TemplateDirector(null).Invoke(new List<IModelTemplate> { new ModelWriteoff() }, "Акты списания");
            // Сервер не может записать файл шаблонов
            var templatesFile = Path.Combine(folder, "TemplateReports.xml");
            // File.Delete does nothing if the file is missing; a directory with the same name then
            // makes every later write to that path fail.
            File.Delete(templatesFile);
            Directory.CreateDirectory(templatesFile);

            var forms = Application.OpenForms.Cast<Form>().ToList();
            using (var window = new TemplateEditorWindow(package))
            using (var timer = new Timer { Interval = 50 })
            {
                // Saving must never fire, because each save in this test fails on the server.
                var saved = 0;
                window.Saving += (sender, e) => saved++;
                // Сообщения и вопрос «Сохранить?» получают ответ «Да»
                timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Except(forms).Where(form => form != window).ToList()
                    .ForEach(form => form.DialogResult = DialogResult.Yes);
                // A WinForms timer ticks on the UI thread's message loop, and modal dialogs keep
                // that loop running, so it can answer them while PerformClick or Close is blocked.
                timer.Start();
                window.Show();
                // Find searches all nested controls; Single fails unless the designer is found
                // exactly once.
                var designer = (Stimulsoft.Report.Design.StiDesignerControl)window.Controls.Find("stiRibbonDesignerControl", true).Single();
                // This clicks the first item of the designer's only ToolStrip; the failing server
                // write must leave the save count at zero.
                designer.Controls.OfType<ToolStrip>().Single().Items[0].PerformClick();
                Assert.Equal(0, saved);

                // The report is marked as modified so that Close asks whether to save; the timer
                // answers Yes, the save fails again, and the window must stay undisposed.
                designer.Report.IsModified = true;
                window.Close();
                Assert.Equal(new object[] { 0, false }, new object[] { saved, window.IsDisposed });
            }
        }

        [Fact]
        public void StoredTemplate_IsRenamed_Deleted_AndRestored_OnTheServer()
        {
            var director = new TemplateDirector(null);
            var package = director.Invoke(new List<IModelTemplate> { new ModelWriteoff() }, "Акты списания");
            // Rename and Delete each report success as true.
            Assert.True(director.Repository.Rename(package, "Списания"));
            Assert.True(director.Repository.Delete(package));
            // A deleted template offers no command; the cast to ITemplateDataProvider picks the
            // overload that takes a provider rather than a factory.
            Assert.Empty(new TemplateCommandManager(director).GetCommandsByType(TemplateModelType.Writeoff, (ITemplateDataProvider)null));

            // Перезапуск: сервер помнит новое имя и пометку удаления
            ServerConnection.Connect(new BackOfficeServer.Server(dataFile));
            // A new director after reconnecting ensures the name and deletion mark are read back
            // from the server.
            director = new TemplateDirector(null);
            var stored = Assert.Single(director.Repository.LoadAll());
            Assert.Equal(new object[] { "Списания", true }, new object[] { stored.Name, stored.Deleted });
            // Restore clears the deletion mark, so the command reappears under the new name.
            Assert.True(director.Repository.Restore(stored));
            var command = Assert.Single(new TemplateCommandManager(director).GetCommandsByType(TemplateModelType.Writeoff, (ITemplateDataProvider)null));
            Assert.Equal("Списания", command.Text);
        }
    }
}
