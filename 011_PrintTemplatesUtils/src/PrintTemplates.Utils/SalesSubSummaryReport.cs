/*
 * Builds a one-page sales summary by overriding the factory step of SalesSubReport. Dish sales are
 * merged per product, turned into template items sorted by product name, and placed under a single
 * header made from the given stores and period.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Brarovo.Common.Extensions;
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Reports.Vintage;

namespace Brarovo.UI.PrintTemplates.Utils {
	public class SalesSubSummaryReport : SalesSubReport {
		private readonly IEnumerable<Store> stores;
		private readonly string period;

		public SalesSubSummaryReport( [NotNull] IEnumerable<ReportDocumentInfo> documentInfos, [NotNull] IEnumerable<Store> stores,
			[NotNull] string period ) : base( documentInfos ) {
			this.stores = stores;
			this.period = period;
		}

		[NotNull]
		protected override SalesMultiReportFactory CreatePrintTemplateFactory( [NotNull] IEnumerable<DishSale> sales ) {
			var data = new SortedDictionary<VintageTemplateProperties, IEnumerable<VintageTemplateItem>>();

			// Sales are grouped on product id, local name, number and main unit name, so each row
			// stands for one product.
			var items = sales
				.GroupBy( i => new { Product = i.Product.Id, i.Product.NameLocal, i.Product.Num, MainUnitName = i.Product.MainUnit.NameLocal } )
				.Select( i => {
					// The first sale of each group carries the group's summed amount, sum, sum
					// without NDS and cost into CreateVintageTemplateItem; for example, amounts 2
					// and 3 become 5.
					var sale = i.First();
					sale.Amount = i.Sum( s => s.Amount.GetValueOrFakeDefault() );
					sale.Sum = i.Sum( s => s.Sum.GetValueOrFakeDefault() );
					sale.SumWithoutNds = i.Sum( s => s.SumWithoutNds.GetValueOrFakeDefault() );
					sale.Cost = i.Sum( s => s.Cost.GetValueOrFakeDefault() );

					return CreateVintageTemplateItem( sale );
				} )
				.OrderBy( i => i.ProductName )
				.ToList();

			// One properties key holds every item, so the factory gets exactly one page, even when
			// sales is empty.
			var properties = new VintageTemplateProperties( PrintTemplateHeaderSettingsHelper.Create( stores ), period );
			data.Add( properties, items );

			var factory = new SalesMultiReportFactory( data );
			return factory;
		}
	}
}
