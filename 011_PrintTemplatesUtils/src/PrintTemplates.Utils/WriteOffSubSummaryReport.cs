/*
 * Builds one summary page of a products expense list from the transactions of all documents
 * together. The page is headed by the given stores and period rather than by per-document infos.
 * Transactions are merged per product, and each merged row goes through the base item builder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Brarovo.Common.Extensions;
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Documents.ProductsExpenseList;

namespace Brarovo.UI.PrintTemplates.Utils {
	public class WriteOffSubSummaryReport : WriteOffSubReport {
		private readonly IEnumerable<Store> stores;
		private readonly string period;

		public WriteOffSubSummaryReport( [NotNull] IEnumerable<ReportDocumentInfo> documentInfos, [NotNull] IEnumerable<Store> stores,
			[NotNull] string period ) : base( documentInfos ) {
			this.stores = stores;
			this.period = period;
		}

		[NotNull]
		protected override ProductsExpenseListMultiReportFactory CreatePrintTemplateFactory( [NotNull] Dictionary<Guid, List<StoreTransactionInfo>> map ) {
			var data = new SortedDictionary<ProductsExpenseListTemplateProperties, IEnumerable<ProductsExpenseListTemplateItem>>();
			// Grouping across documents uses product id, local name, number and main unit name;
			// GroupBy keeps the order in which each key first appears, and that order fixes row
			// numbers.
			var groups = map
				.SelectMany( info => info.Value )
				.GroupBy( i => new { Product = i.Product.Id, i.Product.NameLocal, i.Product.Num, MainUnitName = i.Product.MainUnit.NameLocal } );

			// The index is shared by all groups and ToList runs at once, so rows are numbered 1 to
			// n in group order.
			int index = 0;
			var items = groups.Select( i => {
				decimal amount = i.Sum( l => l.Amount.GetValueOrFakeDefault() );
				decimal sum = i.Sum( l => l.Sum.GetValueOrFakeDefault() );
				// A synthetic transaction carries the totals; for example, amounts -1 and -4 with
				// sums -10 and -30 give -5 and -40, printed as 5 and 40 at price 8.
				var info = new StoreTransactionInfo( null, i.First().Product, amount, sum, 0 );

				return CreateroductsExpenseListTemplateItem( ++index, info );
			} ).ToList();

			// An empty map still yields one page, with no items.
			var properties = new ProductsExpenseListTemplateProperties( PrintTemplateHeaderSettingsHelper.Create( stores ), period );

			data.Add( properties, items );

			var factory = new ProductsExpenseListMultiReportFactory( data );
			return factory;
		}
	}
}
