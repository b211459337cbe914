/*
 * Replaces the per-document Torg16 layout with a single summary document. Items from all loaded
 * documents are merged per product and printed under one header built from the given stores and
 * period.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using JetBrains.Annotations;

using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.Currency;
using Brarovo.UI.PrintTemplates.Data.WriteOff;
using Brarovo.UI.PrintTemplates.Documents.Torg16;

namespace Brarovo.UI.PrintTemplates.Utils
{
    public class Torg16SubSummaryReport : Torg16SubReport
    {
        [NotNull]
        private readonly IEnumerable<Store> stores;

        [NotNull]
        private readonly string period;

        public Torg16SubSummaryReport(
            [NotNull] Dictionary<DocumentType, List<Guid>> typeIds,
            [NotNull] IEnumerable<Store> stores,
            [NotNull] string period)
            : base(typeIds)
        {
            this.stores = stores;
            this.period = period;
        }

        [NotNull]
        protected override Torg16MultiReportFactory CreatePrintTemplateFactory(
            [NotNull] Dictionary<DocumentType, List<AbstractDocument>> source,
            [NotNull] Dictionary<Guid, decimal> costs)
        {
            // The grouping lambda captures index, and ToList runs the query once, numbering rows
            // from 1 in first-appearance order; enumerating the lazy query again would keep
            // counting from the last value.
            var index = 0;
            // Items are grouped by product id, name, number and main-unit name, and their amounts
            // and costs are summed. Two items of one product with amounts 2 and 3 and costs 20 and
            // 40 give a row with amount 5, cost 60 and unit cost 12.
            var templateList = source.Values
                .SelectMany(v => v)
                .SelectMany(d => d.DocItems)
                .GroupBy(i => new { ProductId = i.Product.Id, i.Product.NameLocal, i.Product.Num, CodeLocal = i.Product.MainUnit.NameLocal },
                    (i, list) =>
                    {
                        var amount = list.Sum(a => a.Amount);
                        var summaryCost = list.Sum(item => costs.ContainsKey(item.Id) ? costs[item.Id] : 0M);
                        var unitCost = amount != 0 ? CurrencyHelper.MoneyPrecisionMoneyRound(summaryCost / amount) : 0M;
                        return new WriteOffTemplateItem(++index, i.Num, i.NameLocal, i.CodeLocal, amount, unitCost, summaryCost);
                    })
                .ToList();

            var sum = templateList.Sum(i => i.CostWhole);

            var props = new WriteOffTemplateProperties(
                PrintTemplateHeaderSettingsHelper.Create(stores), CurrencyHelper.CreateCurrencyStr(sum), period);

            // A single key means a single printed document.
            var docs = new SortedDictionary<WriteOffTemplateProperties, IEnumerable<WriteOffTemplateItem>>
            {
                {
                    props, templateList
                }
            };

            var factory = new Torg16MultiReportFactory(docs);
            return factory;
        }
    }
}
