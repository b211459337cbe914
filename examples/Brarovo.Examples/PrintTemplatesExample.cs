using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Brarovo.Data;
using Brarovo.Framework.Rpc;
using Brarovo.UI.PrintTemplates.Core;
using Brarovo.UI.PrintTemplates.Core.Properties;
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
    /// The verbs rename, delete and restore do the part of the template manager's screen (not in part 003) on a stored
    /// template: <c>PrintTemplates rename NAME NEW-NAME [SERVER-DATA-FILE]</c>, <c>PrintTemplates delete|restore NAME [SERVER-DATA-FILE]</c>.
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
            if (args.Length >= 2 && new[] { "rename", "delete", "restore" }.Contains(args[0]))
            {
                return Manage(args);
            }
            var type = args.Length >= 2 ? DocumentType.VALUES.FirstOrDefault(t => t.Name == args[0]) : null;
            if (type == null || !Printers.ContainsKey(type))
            {
                Console.Error.WriteLine("usage: PrintTemplates TYPE OUTPUT [SERVER-DATA-FILE]; TYPE is one of: "
                                        + string.Join(", ", Printers.Keys.Select(t => t.Name)));
                return 2;
            }
            var output = Path.GetFullPath(args[1]);
            Connect(args, 2);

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

        /// <summary>
        /// The template manager's part: renames, deletes (marks deleted) or restores the template NAME through the
        /// repository of the template director, then prints the templates that a document journal now offers for the
        /// template's model types (<c>GetCommandsByType</c>) and every stored template
        /// </summary>
        private static int Manage(string[] args)
        {
            var verb = args[0];
            if (verb == "rename" && args.Length < 3)
            {
                Console.Error.WriteLine("usage: PrintTemplates rename NAME NEW-NAME [SERVER-DATA-FILE]");
                return 2;
            }
            Connect(args, verb == "rename" ? 3 : 2);

            var director = new TemplateDirector(null);
            var repository = director.Repository;
            // Delete and rename act on a template in use, restore on a deleted one
            var package = repository.LoadAll().FirstOrDefault(p => p.Name == args[1] && p.Deleted == (verb == "restore"));
            if (package == null)
            {
                Console.Error.WriteLine("No {0}template \"{1}\"", verb == "restore" ? "deleted " : "", args[1]);
                return 1;
            }

            bool done;
            if (verb == "rename")
            {
                // The name checks of the create dialog (FormCreateTemplate), with its messages; a name in use is not overwritten here
                if (args[2] == "" || repository.IsPresent(args[2]))
                {
                    Console.Error.WriteLine(args[2] == "" ? Resources.EnterTemplateName : string.Format(Resources.ErrorTemplateAlreadyPresent, args[2]));
                    Console.Error.WriteLine("Not renamed");
                    return 1;
                }
                done = repository.Rename(package, args[2]);
            }
            else
            {
                done = verb == "delete" ? repository.Delete(package) : repository.Restore(package);
            }
            if (!done)
            {
                Console.Error.WriteLine("The server did not {0} \"{1}\"", verb, args[1]);
                return 1;
            }
            Console.WriteLine("{0}: \"{1}\" is now \"{2}\"{3}, changed {4:g} by {5}", verb, args[1], package.Name,
                package.Deleted ? " (deleted)" : "", package.Modify.Stamp, package.Modify.UserName);

            var manager = new TemplateCommandManager(director);
            foreach (var model in package.Models)
            {
                var offered = manager.GetCommandsByType(model.Type, (ITemplateDataProvider)null).Select(c => "\"" + c.Text + "\"").ToList();
                Console.WriteLine("Offered for {0}: {1}", model.Type.GetDescriptionAttr(), offered.Any() ? string.Join(", ", offered) : "none");
            }
            Console.WriteLine("Stored: {0}", string.Join(", ", repository.LoadAll().Select(p => "\"" + p.Name + "\"" + (p.Deleted ? " (deleted)" : ""))));
            return 0;
        }

        /// <summary>
        /// Connects to the server stand-in with the data file given at args[index], or the one beside the program
        /// </summary>
        private static void Connect(string[] args, int index)
        {
            var dataFile = args.Length > index ? Path.GetFullPath(args[index]) : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BackOfficeServer.data");
            ServerConnection.Connect(new BackOfficeServer.Server(dataFile));
        }

        private static Tuple<TemplateModelType, Func<IDocumentTemplateDataProvider>> Printer(TemplateModelType modelType, Func<IDocumentTemplateDataProvider> provider)
        {
            return Tuple.Create(modelType, provider);
        }
    }
}
