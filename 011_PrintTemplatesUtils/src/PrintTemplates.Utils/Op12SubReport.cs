/*
 * Builds a multi-report factory for sales documents and outgoing invoices, one report per
 * document. Callers use TypeIds and Filter to pick the documents to load, then pass them to
 * GetData with a cost map keyed by item id. Each item row gets product data, list price and sum,
 * and a unit cost derived from its cost entry. Reports are kept in a sorted dictionary keyed by
 * their header properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.Currency;
using Brarovo.UI.PrintTemplates.Documents.OP12;
namespace Brarovo.UI.PrintTemplates.Utils
{
    /// <summary>
    /// Подотчет по расчетно-отчетной ведомости
    /// </summary>
    public class Op12SubReport : IDocumentWithCostSubReport
    {
        /// <summary>
        /// Document ids grouped by type, kept by reference as passed to the constructor.
        /// </summary>
        private readonly Dictionary<DocumentType, List<Guid>> typeIds;

        public Op12SubReport([NotNull]Dictionary<DocumentType, List<Guid>> typeIds)
        {
            this.typeIds = typeIds;
        }

        [NotNull]
        public static Func<DocumentType, bool> FilterCriteria => dt => dt == DocumentType.SALES_DOCUMENT || dt == DocumentType.OUTGOING_INVOICE;

        [NotNull]
        public Dictionary<DocumentType, List<Guid>> TypeIds => typeIds;

        [NotNull]
        public Func<DocumentType, bool> Filter => FilterCriteria;

        [NotNull]
        public virtual IMultiReportFactory GetData([NotNull]Dictionary<DocumentType, List<AbstractDocument>> source, [NotNull] Dictionary<Guid, decimal> costs)
        {
            return CreatePrintTemplateFactory(source, costs);
        }

        [NotNull]
        protected virtual OP12MultiReportFactory CreatePrintTemplateFactory([NotNull]Dictionary<DocumentType, List<AbstractDocument>> source, [NotNull] Dictionary<Guid, decimal> costs)
        {
            var containersData = new SortedDictionary<OP12TemplateProperties, IEnumerable<OP12TemplateItem>>();
            // Cast throws if any supplied document is not an AbstractOutgoingDocument.
            foreach (var doc in source.Values.SelectMany(v => v).Cast<AbstractOutgoingDocument>())
            {
                var total = new List<OP12TemplateItem>();
                var index = 0;
                foreach (var item in doc.Items)
                {
                    // An item with no entry in the cost map costs 0.
                    var itemSum = costs.ContainsKey(item.Id) ? costs[item.Id] : 0m;
                    // A cost of 100 over an amount of 4 gives 25 before money rounding; an amount
                    // of zero gives 0 instead of dividing by zero.
                    var factCost = item.Amount != 0 ? CurrencyHelper.MoneyPrecisionMoneyRound(itemSum / item.Amount) : 0m;
                    // Row numbers start at 1 again for each document.
                    total.Add(new OP12TemplateItem(++index,
                        string.Empty,
                        item.Product.NameLocal,
                        item.Product.Code,
                        item.Amount,
                        item.PriceWithoutDiscount,
                        item.SumWithoutDiscount,
                        factCost,
                        itemSum,
                        string.Empty));
                }
                // Uses the document's default store when set, otherwise the store of every item,
                // which may repeat.
                var stores = doc.DefaultStore != null ? new List<Store> { doc.DefaultStore } : doc.Items.Select(i => i.Store);
                var totals = total.Sum(i => i.FactSum);

                var props = new OP12TemplateProperties(stores.Create(),
                    doc.DocumentNumber,
                    doc.DateIncoming,
                    doc.AccountTo != null ? doc.AccountTo.ToString() : "",
                    0,
                    totals,
                    0,
                    CurrencyHelper.CreateCurrencyStr(totals));
                // SortedDictionary.Add throws if two documents yield equal properties under the
                // key's ordering.
                containersData.Add(props, total);
            }
            return new OP12MultiReportFactory(containersData);
        }
    }
}
