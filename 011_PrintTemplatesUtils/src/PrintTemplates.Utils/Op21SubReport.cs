/*
 * Builds OP21 print data with one section per sales or write-off document. GetData hands off to
 * the virtual CreatePrintTemplateFactory, which sends each fetched document through
 * GetContainerData. GetContainerData picks an overload by runtime type and throws for any other
 * type. Both overloads price items from the costs map in the same way. The sales overload also
 * fills container count, list price and sum and flags the section true, while the write-off
 * overload carries only quantity and cost and flags it false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Brarovo.Common;
using Brarovo.Common.Extensions;
using Brarovo.Common.Localization;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.Currency;
using Brarovo.UI.PrintTemplates.Documents.OP21;
namespace Brarovo.UI.PrintTemplates.Utils
{
    /// <summary>
    /// Подотчет по актам приемки-сдачи товаров
    /// </summary>
    public class Op21SubReport : IDocumentWithCostSubReport
    {
        /// <summary>
        /// Document ids grouped by type, returned unchanged through TypeIds for the builder to
        /// fetch documents and costs.
        /// </summary>
        private readonly Dictionary<DocumentType, List<Guid>> typeIds;

        public Op21SubReport([NotNull]Dictionary<DocumentType, List<Guid>> typeIds)
        {
            this.typeIds = typeIds;
        }

        /// <summary>
        /// Admits exactly the two document kinds that GetContainerData can convert.
        /// </summary>
        [NotNull]
        public static Func<DocumentType, bool> FilterCriteria => dt => dt == DocumentType.SALES_DOCUMENT || dt == DocumentType.WRITEOFF_DOCUMENT;

        [NotNull]
        public Dictionary<DocumentType, List<Guid>> TypeIds => typeIds;

        [NotNull]
        public Func<DocumentType, bool> Filter => FilterCriteria;

        [NotNull]
        public virtual IMultiReportFactory GetData([NotNull]Dictionary<DocumentType, List<AbstractDocument>> source, [NotNull] Dictionary<Guid, decimal> costs )
        {
            return CreatePrintTemplateFactory(source, costs);
        }

        [NotNull]
        protected virtual OP21MultiReportFactory CreatePrintTemplateFactory([NotNull] Dictionary<DocumentType, List<AbstractDocument>> source, [NotNull] Dictionary<Guid, decimal> costs)
        {
            // Sections are ordered by OP21TemplateProperties, and Add throws if two documents
            // produce equal properties.
            var containersData = new SortedDictionary<OP21TemplateProperties, IEnumerable<OP21TemplateItem>>();
            foreach (var doc in source.Values.SelectMany(v => v))
            {
                var data = GetContainerData(doc, costs);
                containersData.Add(data.Key, data.Value);
            }
            return new OP21MultiReportFactory(containersData);
        }

        /// <summary>
        /// Dispatches on runtime type, checking SalesDocument first, then WriteoffDocument.
        /// Anything else raises a BrarovoException carrying the localized type name.
        /// </summary>
        protected KeyValuePair<OP21TemplateProperties, IEnumerable<OP21TemplateItem>> GetContainerData(AbstractDocument doc, Dictionary<Guid, decimal> costs)
        {
            // только расходные документы
            if (doc is SalesDocument)
            {
                return GetContainerData((SalesDocument)doc, costs);
            }
            // или списания
            if (doc is WriteoffDocument)
            {
                return GetContainerData((WriteoffDocument)doc, costs);
            }
            throw new BrarovoException($"Incorrect document type {doc.DocumentType.GetLocalName()}");
        }

        private static KeyValuePair<OP21TemplateProperties, IEnumerable<OP21TemplateItem>> GetContainerData(SalesDocument doc, Dictionary<Guid, decimal> costs)
        {
            var total = new List<OP21TemplateItem>();
            foreach (var item in doc.Items)
            {
                var container = item.Product.GetContainerById(item.ContainerId.GetValueOrFakeDefault());
                // The container count is quantity over units per container, rounded by
                // RoundAmountAsServer, e.g. 24 units in containers of 6 give 4. A container count
                // of zero gives 0.
                var coutainedInItem = container.Count != 0 ? (item.Amount / container.Count).RoundAmountAsServer() : 0m;
                // A missing cost counts as zero, and unit cost is cost over quantity rounded to
                // money precision, with 0 for zero quantity.
                var itemSum = costs.ContainsKey(item.Id) ? costs[item.Id] : 0m;
                var factCost = item.Amount != 0 ? CurrencyHelper.MoneyPrecisionMoneyRound(itemSum / item.Amount) : 0m;
                total.Add(new OP21TemplateItem(item.Product.NameLocal,
                    item.Product.Num,
                    item.Amount,
                    coutainedInItem,
                    factCost,
                    itemSum,
                    item.Price.GetValueOrFakeDefault(),
                    item.Sum.GetValueOrFakeDefault()));
            }
            // The document store wins; otherwise the stores of items that are SalesDocumentItem
            // are used.
            var stores = doc.DocStore != null ? new List<Store> { doc.DocStore } : doc.Items.OfType<SalesDocumentItem>().Select(i => i.Store);

            // The final true marks a sales section; write-off sections pass false.
            var props = new OP21TemplateProperties(stores.Create(),
                doc.DocumentNumber,
                doc.DateIncoming,
                string.Empty,
                true);
            return new KeyValuePair<OP21TemplateProperties, IEnumerable<OP21TemplateItem>>(props, total);
        }

        private static KeyValuePair<OP21TemplateProperties, IEnumerable<OP21TemplateItem>> GetContainerData(WriteoffDocument doc, Dictionary<Guid, decimal> costs)
        {
            var total = new List<OP21TemplateItem>();
            // The foreach casts each DocItems element to IncomingDocumentItem.
            foreach (IncomingDocumentItem item in doc.DocItems)
            {
                var itemSum = costs.ContainsKey(item.Id) ? costs[item.Id] : 0m;
                var factCost = item.Amount != 0 ? CurrencyHelper.MoneyPrecisionMoneyRound(itemSum / item.Amount) : 0m;
                // Write-off rows use the shorter constructor, with no container count, price or
                // sum.
                total.Add(new OP21TemplateItem(item.Product.NameLocal,
                    item.Product.Num,
                    item.Amount,
                    factCost,
                    itemSum));
            }

            // The store set holds only the document's own store.
            var props = new OP21TemplateProperties(new[] { doc.DocStore }.Create(),
                doc.DocumentNumber,
                doc.DateIncoming,
                string.Empty,
                false);
            return new KeyValuePair<OP21TemplateProperties, IEnumerable<OP21TemplateItem>>(props, total);
        }
    }
}
