/*
 * Describes an OLAP sub-report through row, column and aggregate field names and named filters,
 * turning a Report into a report factory.
 */
using System;
using System.Collections.Generic;
using Brarovo.Data;

namespace Brarovo.UI.PrintTemplates.Utils {
	public interface IOlapSubReport {
		IEnumerable<String> RowFields { get; }

		IEnumerable<String> ColFields { get; }

		IEnumerable<String> AggregateFields { get; }

		Dictionary<String, FilterCriteria> Filters { get; }

		IMultiReportFactory GetData( Report source );
	}
}
