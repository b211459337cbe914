/*
 * Builds one OP21 summary that merges the line items of every source document, across all document
 * types, into one row per product. The base report supplies the documents and a cost lookup, and
 * GetContainerData turns each document into its item lines. Here those lines are grouped by
 * product and product code, their quantities and totals are summed, and per-unit prices are
 * derived again from the sums. The result sits under a single header built from all the stores and
 * the period text, so the factory prints one report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Brarovo.Data;
using Brarovo.Framework.Common.Currency;
using Brarovo.UI.PrintTemplates.Documents.OP21;

namespace Brarovo.UI.PrintTemplates.Utils
{
    public class Op21SubSummaryReport : Op21SubReport
    {
        private readonly IEnumerable<Store> stores;
        private readonly String period;

        public Op21SubSummaryReport([NotNull] Dictionary<DocumentType, List<Guid>> typeIds, [NotNull] IEnumerable<Store> stores, [NotNull] String period)
            : base(typeIds)
        {
            this.stores = stores;
            this.period = period;
        }

        [NotNull]
        protected override OP21MultiReportFactory CreatePrintTemplateFactory([NotNull] Dictionary<DocumentType, List<AbstractDocument>> source, [NotNull] Dictionary<Guid, decimal> costs)
        {
            // Document types are dropped here. All documents are flattened first, so the same
            // product from different documents or types lands in one group, keyed by both product
            // and code.
            var summaryList = source.Values
                .SelectMany(v => v)
                .SelectMany(d => GetContainerData(d, costs).Value)
                .GroupBy(
                    i => new { i.Product, i.ProductCode },
                    (i, list) =>
                        {
                            var packageAmount = list.Sum(a => a.PackageAmount);
                            var amount = list.Sum(a => a.AmountInMeasureUnit);
                            var costPriceSummary = list.Sum(a => a.CostPriceSummary);
                            // Unit prices come from the summed totals, not from an average of the
                            // line prices, and a zero divisor gives 0 instead of throwing. For
                            // example, lines with package amounts 1 and 3 and cost price summaries
                            // 4 and 6 give 10 / 4 = 2.5 before rounding.
                            var costPrice = packageAmount != 0 ? CurrencyHelper.MoneyPrecisionMoneyRound(costPriceSummary / packageAmount) : 0;
                            var costWhole = list.Sum(item => item.CostWhole);
                            var cost = amount != 0 ? CurrencyHelper.MoneyPrecisionMoneyRound(costWhole / amount) : 0;
                            return new OP21TemplateItem(
                                i.Product,
                                i.ProductCode,
                                amount,
                                packageAmount,
                                cost,
                                costWhole,
                                costPrice,
                                costPriceSummary);
                        })
                .ToList();
            // A single header for all stores means the sorted dictionary holds exactly one entry,
            // so the report has no per-store split.
            var properties = new OP21TemplateProperties(PrintTemplateHeaderSettingsHelper.Create(stores), period);
            var report = new SortedDictionary<OP21TemplateProperties, IEnumerable<OP21TemplateItem>>
                             {
                                 { properties, summaryList }
                             };
            var factory = new OP21MultiReportFactory(report);
            return factory;
        }
    }
}
