/*
 * Turns loaded sales, outgoing-invoice and write-off documents, plus per-item costs, into a Torg16
 * multi-report factory with one printed document per source document. GetData delegates to the
 * virtual CreatePrintTemplateFactory. That method numbers each document's items with unit and
 * total costs, picks the account and stores by document type, and keys the rows by header
 * properties in a sorted dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using JetBrains.Annotations;

using Brarovo.Common.Localization;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.Currency;
using Brarovo.UI.PrintTemplates.Data.WriteOff;
using Brarovo.UI.PrintTemplates.Documents.Torg16;

namespace Brarovo.UI.PrintTemplates.Utils
{
    public class Torg16SubReport : IDocumentWithCostSubReport
    {
        [NotNull]
        private readonly Dictionary<DocumentType, List<Guid>> typeIds;

        public Torg16SubReport([NotNull] Dictionary<DocumentType, List<Guid>> typeIds) { this.typeIds = typeIds; }

        /// <summary>
        /// Критерий отбора типов документов.
        /// </summary>
        [NotNull]
        public static Func<DocumentType, bool> FilterCriteria
        {
            get
            {
                // Accepts only the three types that CreatePrintTemplateFactory can lay out; any
                // other type reaching that method throws a BrarovoException.
                return dt => dt == DocumentType.SALES_DOCUMENT
                             || dt == DocumentType.OUTGOING_INVOICE
                             || dt == DocumentType.WRITEOFF_DOCUMENT;
            }
        }

        [NotNull]
        public Dictionary<DocumentType, List<Guid>> TypeIds { get { return typeIds; } }

        [NotNull]
        public Func<DocumentType, bool> Filter { get { return FilterCriteria; } }

        [NotNull]
        public virtual IMultiReportFactory GetData(
            [NotNull] Dictionary<DocumentType, List<AbstractDocument>> source,
            [NotNull] Dictionary<Guid, decimal> costs)
        {
            return CreatePrintTemplateFactory(source, costs);
        }

        [NotNull]
        protected virtual Torg16MultiReportFactory CreatePrintTemplateFactory(
            [NotNull] Dictionary<DocumentType, List<AbstractDocument>> source,
            [NotNull] Dictionary<Guid, decimal> costs)
        {
            var docs = new SortedDictionary<WriteOffTemplateProperties, IEnumerable<WriteOffTemplateItem>>();
            // All documents are handled in one pass whatever their type; the sorted dictionary,
            // not this loop, decides the final print order.
            foreach (AbstractDocument doc in source.Values.SelectMany(v => v))
            {
                var templateList = new List<WriteOffTemplateItem>();
                int itemIndex = 0;

                // The foreach casts every item to IncomingDocumentItem, so an item of another type
                // throws InvalidCastException.
                foreach (IncomingDocumentItem di in doc.DocItems)
                {
                    // Items with no entry in costs are printed with a cost of 0.
                    decimal cost = costs.ContainsKey(di.Id) ? costs[di.Id] : 0M;
                    // Unit cost is the total cost divided by the amount, then money-rounded. For
                    // cost 100 and amount 4 it is 25, and a zero amount gives 0 instead of
                    // dividing by zero.
                    decimal unitCost = di.Amount != 0 ? CurrencyHelper.MoneyPrecisionMoneyRound(cost / di.Amount) : 0M;
                    templateList.Add(new WriteOffTemplateItem(++itemIndex, di.Product.Num, di.Product.NameLocal, di.Product.MainUnit.NameLocal, di.Amount, unitCost, cost));
                }

                decimal sum = templateList.Sum(i => i.CostWhole);

                Account docAccount;
                IEnumerable<Store> docStores;
                // Sales documents and outgoing invoices take the account from AccountTo and the
                // stores from DefaultStore. When no default store is set, they fall back to the
                // stores of the invoice items. Write-offs use the document's own account and
                // store.
                if (doc.DocumentType == DocumentType.SALES_DOCUMENT || doc.DocumentType == DocumentType.OUTGOING_INVOICE)
                {
                    var store = ((AbstractInvoiceDocument) (AbstractOutgoingDocument) doc).DefaultStore;
                    var aiDoc = (AbstractOutgoingDocument) doc;
                    docAccount = ((AbstractOutgoingDocument) doc).AccountTo;
                    docStores = store != null ? new List<Store> { store } : ((AbstractInvoiceDocument) aiDoc).Items.Select(i => i.Store);
                }
                else if (doc.DocumentType == DocumentType.WRITEOFF_DOCUMENT)
                {
                    docAccount = doc.DocAccount;
                    docStores = new List<Store> { doc.DocStore };
                }
                else
                { throw new BrarovoException($"Incorrect document type {doc.DocumentType.GetLocalName()}"); }

                // A missing account prints as an empty name and code, the total is formatted as a
                // currency string, and the last field is left empty.
                var props = new WriteOffTemplateProperties(
                    PrintTemplateHeaderSettingsHelper.Create(docStores),
                    CurrencyHelper.CreateCurrencyStr(sum),
                    docAccount != null ? docAccount.ToString() : "",
                    docAccount != null ? docAccount.Code : "",
                    doc.DocumentNumber,
                    doc.DateIncoming,
                    docStores.Select(s => s.NameLocal),
                    doc.Comment,
                    ""
                    );
                // Add throws if the comparer finds a key equal to one already added, so each
                // document must yield distinct header properties.
                docs.Add(props, templateList);
            }

            var factory = new Torg16MultiReportFactory(docs);
            return factory;
        }
    }
}
