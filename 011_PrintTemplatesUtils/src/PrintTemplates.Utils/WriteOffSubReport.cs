/*
 * Turns store transactions keyed by document id into a products-expense-list report factory, with
 * one page per document. GetData forwards to the virtual CreatePrintTemplateFactory, which takes
 * each page header from the matching document info and converts the transactions, numbered from 1,
 * through CreateroductsExpenseListTemplateItem. FilterCriteria, also returned by Filter, accepts
 * sales documents, outgoing and returned invoices, and write-off documents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Brarovo.Common.Extensions;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.Currency;
using Brarovo.Framework.Data;
using Brarovo.UI.PrintTemplates.Documents.ProductsExpenseList;

namespace Brarovo.UI.PrintTemplates.Utils {
	public class WriteOffSubReport : IWriteOffSubReport {
		private readonly IEnumerable<ReportDocumentInfo> documentInfos;

		[NotNull]
		public static Func<DocumentType, bool> FilterCriteria {
			get {
				return dt => dt == DocumentType.SALES_DOCUMENT ||
					dt == DocumentType.OUTGOING_INVOICE ||
					dt == DocumentType.RETURNED_INVOICE ||
					dt == DocumentType.WRITEOFF_DOCUMENT;
			}
		}

		public WriteOffSubReport( [NotNull] IEnumerable<ReportDocumentInfo> documentInfos ) {
			this.documentInfos = documentInfos;
		}

		[NotNull]
		public IEnumerable<ReportDocumentInfo> DocumentInfos {
			get { return documentInfos; }
		}

		[NotNull]
		public Func<DocumentType, bool> Filter {
			get { return FilterCriteria; }
		}

		[NotNull]
		public virtual IMultiReportFactory GetData( [NotNull] Dictionary<Guid, List<StoreTransactionInfo>> map ) {
			return CreatePrintTemplateFactory( map );
		}

		[NotNull]
		protected virtual ProductsExpenseListMultiReportFactory CreatePrintTemplateFactory( [NotNull] Dictionary<Guid, List<StoreTransactionInfo>> map ) {
			var data = new SortedDictionary<ProductsExpenseListTemplateProperties, IEnumerable<ProductsExpenseListTemplateItem>>();

			foreach ( var pair in map ) {
				// A map key with no matching document info throws BrarovoException and aborts the
				// whole report.
				var info = DocumentInfos.FirstOrDefault( di => di.Id == pair.Key );
				int index = 0;
				// The counter is local to each document, so numbering restarts at 1 on every page;
				// Select is lazy, so the numbers are assigned when ToList runs.
				var items = pair.Value.Select( s => CreateroductsExpenseListTemplateItem( ++index, s ) );

				if ( info == null )
					throw new BrarovoException( string.Format( "No information about {0} document.", pair.Key ) );

				var properties = new ProductsExpenseListTemplateProperties( PrintTemplateHeaderSettingsHelper.Create( info.Stores ),
					info.DocumentNumber, info.DocumentDateTime );

				// SortedDictionary.Add throws if the properties comparer treats two headers as
				// equal.
				data.Add( properties, items.ToList() );
			}

			var factory = new ProductsExpenseListMultiReportFactory( data );
			return factory;
		}

		protected ProductsExpenseListTemplateItem CreateroductsExpenseListTemplateItem( int num, StoreTransactionInfo info ) {
			// Price is sum divided by amount, rounded to money precision, or 0 when the amount is
			// zero, which avoids dividing by zero.
			var price = info.Amount.GetValueOrFakeDefault() != 0
							? CurrencyHelper.MoneyPrecisionMoneyRound( info.Sum.GetValueOrFakeDefault() / info.Amount.GetValueOrFakeDefault() )
							: 0;
			// Amount and sum are printed negated, while price keeps the ratio's sign; for example,
			// amount -2 and sum -30 print as 2 and 30 at price 15.
			return new ProductsExpenseListTemplateItem(
				num,
				info.Product.Num,
				info.Product.NameLocal,
				info.Product.MainUnit.NameLocal,
				-info.Amount.GetValueOrFakeDefault(),
				price,
				-info.Sum.GetValueOrFakeDefault()
			);
		}
	}
}
