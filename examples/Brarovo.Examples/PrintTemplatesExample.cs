using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Brarovo.Data;
using Brarovo.Framework.Rpc;
using Brarovo.UI.PrintTemplates.Core;
using Brarovo.UI.PrintTemplates.Core.Providers;
using Brarovo.UI.PrintTemplates.Models.Common;
using Stimulsoft.Report;

namespace Brarovo.Examples
{
    /// <summary>
    /// Print templates (part 003): prints the first two documents of a type through a stored print template, as a document
    /// journal does: the template commands of the document's model type (<c>TemplateCommandManager.GetCommandsByType</c>)
    /// with a data provider for the selected journal records, then <c>Execute</c>; the pages of the preview are written to
    /// a file. If the server has no template for the type yet, one is created first, as the "new template" dialog does.
    /// <c>PrintTemplates TYPE OUTPUT [SERVER-DATA-FILE]</c>: TYPE is a document type (INCOMING_INVOICE, OUTGOING_INVOICE,
    /// WRITEOFF_DOCUMENT, SALES_DOCUMENT, INTERNAL_TRANSFER, ...); the server's data file defaults to the one beside the
    /// program, and its templates are kept beside it (the back office's data file shares its templates).
    /// Runs a modal progress window, so it needs a display: <c>xvfb-run -a mono Brarovo.Examples.exe PrintTemplates ...</c>.
    /// </summary>
    public static class PrintTemplatesExample
    {
        /// <summary>Model type and data provider of each document type, as the document journal chooses them</summary>
        private static readonly Dictionary<DocumentType, Tuple<TemplateModelType, Func<IDocumentTemplateDataProvider>>> Printers =
            new Dictionary<DocumentType, Tuple<TemplateModelType, Func<IDocumentTemplateDataProvider>>>
            {
                { DocumentType.INCOMING_INVOICE, Printer(TemplateModelType.IncomingInvoice, () => new IncomingInvoiceDataProvider()) },
                { DocumentType.OUTGOING_INVOICE, Printer(TemplateModelType.OutgoingInvoice, () => new OutgoingInvoiceDataProvider()) },
                { DocumentType.SALES_DOCUMENT, Printer(TemplateModelType.SalesInvoice, () => new SalesInvoiceDataProvider()) },
                { DocumentType.RETURNED_INVOICE, Printer(TemplateModelType.ReturnedInvoice, () => new ReturnedInvoiceDataProvider()) },
                { DocumentType.WRITEOFF_DOCUMENT, Printer(TemplateModelType.Writeoff, () => new WriteoffDataProvider()) },
                { DocumentType.INTERNAL_TRANSFER, Printer(TemplateModelType.InternalTransfer, () => new InternalTransferDataProvider()) },
                { DocumentType.PRODUCTION_DOCUMENT, Printer(TemplateModelType.Production, () => new ProductionDataProvider()) },
                { DocumentType.DISASSEMBLE_DOCUMENT, Printer(TemplateModelType.Disassemble, () => new DisassembleDocumentDataProvider()) },
                { DocumentType.TRANSFORMATION_DOCUMENT, Printer(TemplateModelType.Transformation, () => new TransformationDocumentDataProvider()) },
                { DocumentType.INCOMING_INVENTORY, Printer(TemplateModelType.Inventory, () => new InventoryDocumentDataProvider()) }
            };

        public static int Run(string[] args)
        {
            var type = args.Length >= 2 ? DocumentType.VALUES.FirstOrDefault(t => t.Name == args[0]) : null;
            if (type == null || !Printers.ContainsKey(type))
            {
                Console.Error.WriteLine("usage: PrintTemplates TYPE OUTPUT [SERVER-DATA-FILE]; TYPE is one of: "
                                        + string.Join(", ", Printers.Keys.Select(t => t.Name)));
                return 2;
            }
            var output = Path.GetFullPath(args[1]);
            var dataFile = args.Length > 2 ? Path.GetFullPath(args[2]) : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BackOfficeServer.data");
            ServerConnection.Connect(new BackOfficeServer.Server(dataFile));

            // The journal's selection: the first two documents of the type
            var records = ServiceClientFactory.DocumentService.GetDocumentsRecords(new DateTime(2000, 1, 1), new DateTime(2100, 1, 1)).CallSync()
                .Where(r => r.Type == type).Take(2).ToList();
            if (records.Count < 2)
            {
                Console.Error.WriteLine("The server has {0} document(s) of type {1}; two are needed", records.Count, type.Name);
                return 1;
            }

            var printer = Printers[type];
            var director = new TemplateDirector(null);
            var manager = new TemplateCommandManager(director);
            Func<TemplatePresenterData, ITemplateDataProvider> providerGetter = data =>
            {
                var provider = printer.Item2();
                provider.SetServerRecords(records);
                return provider;
            };
            var commands = manager.GetCommandsByType(printer.Item1, providerGetter);
            if (!commands.Any())
            {
                var model = TemplateModelTypes.GetModels().First(m => m.Type == printer.Item1);
                var name = string.Format(CultureInfo.CurrentCulture, "{0} (пример)", model);
                Console.WriteLine("No template for {0}: creating \"{1}\"", model, name);
                director.Invoke(new List<IModelTemplate> { model }, name);
                commands = manager.GetCommandsByType(printer.Item1, providerGetter);
            }

            var command = commands.First();
            var pages = 0;
            StiOptions.Engine.GlobalEvents.ShowingReport += (sender, e) =>
            {
                var report = (StiReport)sender;
                report.SaveRenderedPages(output);
                pages = File.ReadAllText(output).Split('\f').Length;
            };
            Console.WriteLine("Printing {0} through template \"{1}\"", string.Join(", ", records.Select(r => r.Number)), command.Text);
            command.Execute();
            if (pages == 0)
            {
                Console.Error.WriteLine("Nothing was printed");
                return 1;
            }
            Console.WriteLine("{0} page(s) written to {1}", pages, output);
            return 0;
        }

        private static Tuple<TemplateModelType, Func<IDocumentTemplateDataProvider>> Printer(TemplateModelType modelType, Func<IDocumentTemplateDataProvider> provider)
        {
            return Tuple.Create(modelType, provider);
        }
    }
}
