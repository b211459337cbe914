/*
 * Describes a write-off sub-report: document infos, a document-type filter, and a factory built
 * from per-document store transactions.
 */
using System;
using System.Collections.Generic;
using Brarovo.Data;

namespace Brarovo.UI.PrintTemplates.Utils {
	public interface IWriteOffSubReport {
		IEnumerable<ReportDocumentInfo> DocumentInfos { get; }

		Func<DocumentType, bool> Filter { get; }

		IMultiReportFactory GetData( Dictionary<Guid, List<StoreTransactionInfo>> map );
	}
}
