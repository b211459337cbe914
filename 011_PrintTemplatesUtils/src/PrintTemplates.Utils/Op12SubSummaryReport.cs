/*
 * Variant of the OP12 report that merges every fetched document into a single section for a given
 * store set and period. Items of all documents are cast through AbstractInvoiceDocument and
 * grouped by product id, local name and number. Each group becomes one row with summed quantity,
 * invoice sum and cost, and with average price and unit cost recomputed from those sums. The
 * header takes its stores and period from the constructor, not from any document.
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
    public class Op12SubSummaryReport : Op12SubReport
    {
        private readonly IEnumerable<Store> stores;

        private readonly string period;

        public Op12SubSummaryReport([NotNull] Dictionary<DocumentType, List<Guid>> typeIds,
            [NotNull] IEnumerable<Store> stores,
            [NotNull] string period)
            : base(typeIds)
        {
            this.stores = stores;
            this.period = period;
        }

        [NotNull]
        protected override OP12MultiReportFactory CreatePrintTemplateFactory([NotNull] Dictionary<DocumentType, List<AbstractDocument>> source,
            [NotNull] Dictionary<Guid, decimal> costs)
        {
            // The grouping lambda captures this counter, so rows are numbered 1, 2, … in group
            // order; the closing ToList runs the grouping once, so each row gets one number.
            var index = 0;
            var total = source.Values
                .SelectMany(v => v)
                .Cast<AbstractInvoiceDocument>()
                .SelectMany(d => d.Items)
                .GroupBy(i => new { i.Product.Id, i.Product.NameLocal, i.Product.Num }, (i, list) =>
                {
                    var amount = list.Sum(a => a.Amount);
                    var invSum = list.Sum(a => a.SumWithoutDiscount);
                    // The average price is the summed sum without discount over the summed
                    // quantity, e.g. sums 50 and 70 over 4 and 6 units give 120 / 10 = 12. A zero
                    // total quantity gives 0.
                    var priceWithoutDiscount = amount != 0 ? CurrencyHelper.MoneyPrecisionMoneyRound(invSum / amount) : 0m;
                    // Costs are looked up by each original item id before merging, and missing ids
                    // add zero.
                    var itemSum = list.Sum(item => costs.ContainsKey(item.Id) ? costs[item.Id] : 0m);
                    var factCost = amount != 0 ? CurrencyHelper.MoneyPrecisionMoneyRound(itemSum / amount) : 0m;
                    return new OP12TemplateItem(index += 1,
                        string.Empty,
                        i.NameLocal,
                        i.Num,
                        amount,
                        priceWithoutDiscount,
                        invSum,
                        factCost,
                        itemSum,
                        "");
                })
                .ToList();
            var totals = total.Sum(i => i.FactSum);

            var props = new OP12TemplateProperties(stores.Create(),
                period,
                0,
                totals,
                0,
                CurrencyHelper.CreateCurrencyStr(totals));

            // A single entry, so the factory receives exactly one section.
            var containersData = new SortedDictionary<OP12TemplateProperties, IEnumerable<OP12TemplateItem>>()
            {
                { props, total }
            };
            return new OP12MultiReportFactory(containersData);
        }
    }
}
