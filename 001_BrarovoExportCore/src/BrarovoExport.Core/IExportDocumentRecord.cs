/*
 * Read-only contract for one exported document row: its dates, the three Nds sums, stores,
 * provider, cash register and session numbers, and the ExternalDocument the row was built from.
 */
using System;
using Brarovo.Data;

namespace BrarovoExport.Core
{
  /// <summary>
  /// Запись экспортируемого документа
  /// </summary>
  public interface IExportDocumentRecord
  {
    DateTime? DateCreated { get; }
    bool Processed { get; }
    /// <summary>
    /// The sums are nullable, so an implementation may report none.
    /// </summary>
    decimal? SumWithoutNds { get; }
    decimal? NdsSum { get; }
    decimal? SumWithNds { get; }
    string Provider { get; }
    string Comment { get; }
    string StoreFrom { get; }
    string StoreTo { get; }
    DateTime? Date { get; }
    string Number { get; }
    string DocumentType { get; }
    DateTime? DateChanged { get; }
    int? CashRegNumber { get; }
    int? SessionNumber { get; }
    Guid Id { get; }
    ExternalDocument ExternalDocument { get; }
    string Departments { get; }
  }
}
