/*
 * Describes a sales sub-report: its document infos, a document-type filter, and a factory built
 * from dish sales.
 */
using System;
using System.Collections.Generic;
using Brarovo.Data;

namespace Brarovo.UI.PrintTemplates.Utils {
	public interface ISalesSubReport {
		IEnumerable<ReportDocumentInfo> DocumentInfos { get; }

		Func<DocumentType, bool> Filter { get; }

		IMultiReportFactory GetData( IEnumerable<Brarovo.Data.DishSale> sales );
	}
}
