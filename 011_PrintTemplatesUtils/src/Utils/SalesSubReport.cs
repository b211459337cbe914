/*
 * Turns dish sales into a multi-document report factory, one entry per document. Sales are grouped
 * by document id and matched with the ReportDocumentInfo of the same id. The header built from
 * that document's stores, together with its date, becomes the sorted key, and each sale becomes
 * one item line with unit prices, VAT and profit figures. FilterCriteria names the document types
 * this sub-report accepts.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using JetBrains.Annotations;

using Brarovo.Common.Extensions;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.Currency;
using Brarovo.UI.PrintTemplates.Reports;
using Brarovo.UI.PrintTemplates.Reports.Vintage;

namespace Brarovo.UI.PrintTemplates.Utils
{
    public class SalesSubReport : ISalesSubReport
    {
        /// <summary>
        /// Looked up by document id for each sales group; sales whose document has no entry here
        /// cause an exception.
        /// </summary>
        private readonly IEnumerable<ReportDocumentInfo> documentInfos;

        public SalesSubReport([NotNull] IEnumerable<ReportDocumentInfo> documentInfos)
        {
            this.documentInfos = documentInfos;
        }

        [NotNull]
        public static Func<DocumentType, bool> FilterCriteria
        {
            // Only sales documents, outgoing and returned invoices and write-offs pass.
            get { return dt => dt == DocumentType.SALES_DOCUMENT || dt == DocumentType.OUTGOING_INVOICE || dt == DocumentType.RETURNED_INVOICE || dt == DocumentType.WRITEOFF_DOCUMENT; }
        }

        [NotNull]
        public IEnumerable<ReportDocumentInfo> DocumentInfos
        {
            get { return documentInfos; }
        }

        [NotNull]
        public Func<DocumentType, bool> Filter
        {
            get { return FilterCriteria; }
        }

        [NotNull]
        public virtual IMultiReportFactory GetData([NotNull] IEnumerable<DishSale> sales)
        {
            return CreatePrintTemplateFactory(sales);
        }

        [NotNull]
        protected virtual SalesMultiReportFactory CreatePrintTemplateFactory([NotNull] IEnumerable<DishSale> sales)
        {
            // Sorted by VintageTemplateProperties, so documents come out in that type's order; Add
            // throws if two documents produce equal properties.
            var key2Data = new SortedDictionary<VintageTemplateProperties, IEnumerable<VintageTemplateItem>>();
            foreach (var group in sales.GroupBy(s => s.DocumentId.GetValueOrFakeDefault()))
            {
                var items = from sale in @group
                            select CreateVintageTemplateItem(sale);

                // The first info with a matching id is used when several share it.
                var reportDocumentInfo = documentInfos.FirstOrDefault(di => di.Id == group.Key);
                if (reportDocumentInfo == null)
                    throw new BrarovoException(String.Format("No information about {0} document.", group.Key));
                var templateProperties = new VintageTemplateProperties(PrintTemplateHeaderSettingsHelper.Create(reportDocumentInfo.Stores), reportDocumentInfo.DocumentDateTime);
                // ToList runs the item projection now, once per group.
                key2Data.Add(templateProperties, items.ToList());
            }
            return new SalesMultiReportFactory(key2Data);
        }

        /// <summary>
        /// Example: amount 2, sum 118, sum without VAT 100, cost 80 gives price 59, unit cost 40,
        /// VAT 18, total 100, profit 20, ratio 0.25, profit with VAT 38, ratio 0.475.
        /// </summary>
        protected VintageTemplateItem CreateVintageTemplateItem(DishSale sale)
        {
            // A zero amount makes the unit price and unit cost 0 rather than dividing by zero;
            // only these unit values are money-rounded.
            var price = sale.Amount.GetValueOrFakeDefault() != 0 ? (sale.Sum.GetValueOrFakeDefault() / sale.Amount.GetValueOrFakeDefault()).MoneyPrecisionMoneyRound() : 0;
            var costItem = sale.Amount.GetValueOrFakeDefault() != 0 ? (sale.Cost.GetValueOrFakeDefault() / sale.Amount.GetValueOrFakeDefault()).MoneyPrecisionMoneyRound() : 0;
            var totalWithVat = sale.Sum.GetValueOrFakeDefault();
            var totalVat = sale.Sum.GetValueOrFakeDefault() - sale.SumWithoutNds.GetValueOrFakeDefault();
            var total = totalWithVat - totalVat;
            var costTotal = sale.Cost.GetValueOrFakeDefault();
            var profit = total - costTotal;
            // A zero cost makes both profit ratios 0.
            var profitageTotal = costTotal != 0 ? profit / costTotal : 0;
            var profit2Total = totalWithVat - costTotal;
            var profitage2Total = costTotal != 0 ? profit2Total / costTotal : 0;
            return new VintageTemplateItem(
                sale.Product.Num,
                sale.Product.NameLocal,
                sale.Product.MainUnit.NameLocal,
                sale.Amount.GetValueOrFakeDefault(),
                price,
                total,
                totalVat,
                totalWithVat,
                costItem,
                costTotal,
                profit,
                profitageTotal,
                profit2Total,
                profitage2Total);
        }
    }
}
