/*
 * Describes a sub-report that picks documents by type and id, then builds a report factory from
 * them plus per-id costs.
 */
using System;
using System.Collections.Generic;
using Brarovo.Data;

namespace Brarovo.UI.PrintTemplates.Utils {
	public interface IDocumentWithCostSubReport {
		Dictionary<DocumentType, List<Guid>> TypeIds { get; }

		Func<DocumentType, bool> Filter { get; }

		IMultiReportFactory GetData( Dictionary<DocumentType, List<AbstractDocument>> source, Dictionary<Guid, decimal> costs );
	}
}
