// Stand-in for the back-office server: what the print templates (part 003) ask of it. The session service names the
// user the client works as (the server has one local user: the first user of BackOfficeServer.data). The service
// templateReports creates, updates, deletes and restores the users' print templates; they are entities of the store and
// are kept in TemplateReports.xml beside the data file, so they outlive the program. documents.getDocuments gives the
// store documents the server holds (ExportStore) as the client's documents; their line costs come from
// documents.getDocumentsItemsCosts (DocumentServices). BackOfficeServer.data adds the types of accounts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.XmlSerialization;

namespace BackOfficeServer
{
    /// <summary>
    /// Пользовательские шаблоны печати, сессия клиента и документы для печати через шаблоны
    /// </summary>
    internal static class PrintTemplateServices
    {
        /// <summary>Файл шаблонов рядом с файлом данных сервера</summary>
        private const string TemplatesFileName = "TemplateReports.xml";

        public static void Register(Server server, string dataFile)
        {
            var templatesFile = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(dataFile)), TemplatesFileName);
            LoadTemplates(server, templatesFile);

            server.Register("session", "getCurrentUser", args => SessionUser(server));
            server.Register("templateReports", "createTemplateReportItem", args =>
                SaveTemplate(server, templatesFile, args.Get<ByValue<TemplateReportItem>>("item").Value));
            server.Register("templateReports", "updateTemplateReportItem", args =>
            {
                var changed = args.Get<ByValue<TemplateReportItem>>("item").Value;
                var item = server.Get<TemplateReportItem>(changed.Id, "Template");
                item.Name = changed.Name;
                item.Data = changed.Data;
                item.Version = changed.Version;
                item.ModelTypes = changed.ModelTypes;
                return SaveTemplate(server, templatesFile, item);
            });
            server.Register("templateReports", "setDeletedTemplateReportItem", args =>
            {
                var item = server.Get<TemplateReportItem>(args.Get<TemplateReportItem>("item").Id, "Template");
                item.Deleted = args.Get<bool>("deleted");
                return SaveTemplate(server, templatesFile, item);
            });
            server.Register("documents", "getDocuments", args =>
            {
                var type = args.Get<DocumentType>("documentType");
                var ids = args.Get<List<Guid>>("documentIds");
                return server.Export.Documents.Where(d => d.Type == type && ids.Contains(d.Id)).Select(d => ToDocument(server, d)).ToList();
            });
        }

        /// <summary>
        /// Строка файла данных для печати через шаблоны; false, если она не для неё
        /// </summary>
        internal static bool Read(Server server, string[] f)
        {
            switch (f[0])
            {
                case "AccountType":
                    server.Get<Account>(new Guid(f[1]), "Account").Type = AccountType.VALUES.First(t => t._Value == f[2]);
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Пользователь сессии: у сервера один локальный пользователь - первый пользователь файла данных
        /// </summary>
        private static User SessionUser(Server server)
        {
            return server.All<User>().First();
        }

        /// <summary>
        /// Отметить изменение шаблона (кто и когда), сохранить его (клиент получает событие) и записать шаблоны в файл
        /// </summary>
        private static TemplateReportItem SaveTemplate(Server server, string templatesFile, TemplateReportItem item)
        {
            item.Modified = DateTime.Now;
            item.UserModify = SessionUser(server);
            server.Save(item);
            File.WriteAllText(templatesFile, Serializer.GetXmlText(server.All<TemplateReportItem>().ToList()), Encoding.UTF8);
            return item;
        }

        /// <summary>
        /// Шаблоны, сохранённые в прошлые запуски; автор изменения - пользователь сервера с тем же id
        /// </summary>
        private static void LoadTemplates(Server server, string templatesFile)
        {
            if (!File.Exists(templatesFile))
            {
                return;
            }

            foreach (var item in Serializer.Deserialize<List<TemplateReportItem>>(File.ReadAllText(templatesFile, Encoding.UTF8), false))
            {
                if (item.UserModify != null)
                {
                    item.UserModify = server.All<User>().FirstOrDefault(u => u.Id == item.UserModify.Id) ?? item.UserModify;
                }
                server.Put(item);
            }
        }

        /// <summary>
        /// Документ склада, как его получает клиент. Приходная накладная и внутреннее перемещение - здесь, остальные -
        /// как у печатных форм; контрагент расходного документа, ставки НДС строк накладной, счёт выручки (счёт документа)
        /// и счёт расчётов с покупателем (первый счёт типа «Расчёты с покупателями») - для печати через шаблоны.
        /// </summary>
        private static AbstractDocument ToDocument(Server server, StoredDocument d)
        {
            if (d.Type == DocumentType.INCOMING_INVOICE)
            {
                var incoming = new IncomingInvoice(d.Id, d.Number, d.Date, d.Comment, d.Store, d.Counteragent);
                incoming.Items.AddRange(d.Items.Select(i => new IncomingInvoiceItem(i.Id, i.Product, i.Amount, d.Store, null, DocumentServices.Price(i), i.Sum, 0m)
                {
                    NdsPercent = i.NdsPercent
                }));
                return incoming;
            }

            if (d.Type == DocumentType.INTERNAL_TRANSFER)
            {
                var transfer = new InternalTransfer(d.Id, d.Number, d.Date, d.Comment, d.Store, d.StoreTo);
                transfer.Items.AddRange(d.Items.Select(i => new IncomingDocumentItem(i.Id, i.Product, i.Amount)));
                return transfer;
            }

            var document = DocumentServices.ToDocument(server, d);
            var invoice = document as AbstractInvoiceDocument;
            if (invoice != null)
            {
                foreach (var item in invoice.Items)
                {
                    item.NdsPercent = d.Items.First(i => i.Id == item.Id).NdsPercent;
                }
            }

            var outgoing = document as AbstractOutgoingDocument;
            if (outgoing != null)
            {
                outgoing.Supplier = d.Counteragent;
                outgoing.RevenueAccount = outgoing.AccountTo;
            }

            var outgoingInvoice = document as OutgoingInvoice;
            if (outgoingInvoice != null)
            {
                outgoingInvoice.RevenueDebitAccount = server.All<Account>().FirstOrDefault(a => a.Type == AccountType.ACCOUNTS_RECEIVABLE);
            }

            return document;
        }
    }
}
