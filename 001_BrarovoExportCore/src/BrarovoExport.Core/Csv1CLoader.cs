/*
 * Gathers documents for export to 1C and wraps each one as an IExportDocumentRecord row, which
 * ExportDocumentRecordWrapper exposes to the caller along with an export flag. Csv1CLoader builds
 * a DocumentExportFilter from the date interval, the requested document types and the store codes,
 * then calls the export service synchronously. It turns the result into typed records.
 * Profit-taking, time-sheet and orders documents each become one row. All cash flows are merged
 * into a single row. Any other document that has a native type and an RMS document id is looked up
 * again through the document service so that RmsExportDocumentRecord can add sums, stores and
 * departments. Records built on EmptyExportDocumentRecord override only the fields they fill;
 * everything else stays null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using JetBrains.Annotations;
using BrarovoExport.Core.Properties;
using Brarovo.Common;
using Brarovo.Common.Extensions;
using Brarovo.Common.Localization;
using Brarovo.Data;
using Brarovo.Framework.Common;

namespace BrarovoExport.Core
{
    /// <summary>
    /// Загрузчик для строк экспорта
    /// </summary>
    public class Csv1CLoader
    {
        /// <summary>
        /// The constructor keeps the given lists by reference. GetDocuments later removes
        /// EMPLOYEE_TIME_ACCOUNTING from the same exportTypes list instance, so the caller's list
        /// changes as well.
        /// </summary>
        public Csv1CLoader(bool includeUnprocessed, DateInterval dateInterval, List<ExternalDocumentType> exportTypes, List<Store> stores)
        {
            IncludeUnprocessed = includeUnprocessed;
            DateInterval = dateInterval;
            ExportTypes = exportTypes;
            Stores = stores;
        }

        /// <summary>
        /// This is recomputed on every read. These are exactly the stores that Load1CDocuments
        /// leaves out of StoreCodesFilter, because a store without a code cannot be sent to the
        /// service as a filter value.
        /// </summary>
        public List<Store> StoresWithEmptyCodes
        {
            get { return Stores.Where(store => string.IsNullOrEmpty(store.Code)).ToList(); }
        }

        private bool IncludeUnprocessed { get; set; }

        private DateInterval DateInterval { get; set; }

        private List<ExternalDocumentType> ExportTypes { get; set; }

        private List<Store> Stores { get; set; }

        /// <summary>
        /// Time-sheet documents are loaded in their own service call, and only when
        /// useEmployeeTimeAccounting is true. Example: types {INVOICE, EMPLOYEE_TIME_ACCOUNTING}
        /// with the flag true makes two calls, {EMPLOYEE_TIME_ACCOUNTING} and then {INVOICE}. With
        /// the flag false there is one call for both types. Results are concatenated in call order.
        /// </summary>
        public List<ExportDocumentRecordWrapper> GetDocuments(bool useEmployeeTimeAccounting, IWorkerState bw)
        {
            var result = new List<ExportDocumentRecordWrapper>();

            if (ExportTypes.Contains(ExternalDocumentType.EMPLOYEE_TIME_ACCOUNTING) && useEmployeeTimeAccounting)
            {
                result.AddRange(Load1CDocuments(DateInterval, new List<ExternalDocumentType> { ExternalDocumentType.EMPLOYEE_TIME_ACCOUNTING }, bw));
                // After this removal, a second GetDocuments call on the same loader no longer sees
                // the time-accounting type, even with the flag set.
                ExportTypes.Remove(ExternalDocumentType.EMPLOYEE_TIME_ACCOUNTING);
            }
            // If time accounting was the only requested type, the list is now empty and the second
            // service call is skipped.
            if (ExportTypes.Count > 0)
            {
                result.AddRange(Load1CDocuments(DateInterval, ExportTypes, bw));
            }
            return result;
        }

        /// <summary>
        /// Загрузка документов типов 1С
        /// </summary>
        private List<ExportDocumentRecordWrapper> Load1CDocuments(DateInterval dateInterval,
            List<ExternalDocumentType> externalDocumentTypes, IWorkerState bw)
        {
            // Sorts each exported document into a result row, a cash-flow batch, or an RMS lookup.
            // Rows for profit-taking, time-sheet and orders documents are added in the order the
            // service returns them. The cash-flow row and the RMS rows are appended only after the
            // loop has finished.
            var result = new List<ExportDocumentRecordWrapper>();
            var cashFlows = new List<ExternalCashFlow>();
            // This is keyed by RMS document id so that LoadRmsDocumnetInfo can pair each list
            // record it gets back with its external document.
            var externalRmsDocuments = new Dictionary<Guid, ExternalDocument>();
            // RMS ids are grouped by native document type because the document service fetches
            // list records one type at a time.
            var typesForUpdate = new Dictionary<DocumentType, List<Guid>>();
            
            // The filter receives the negation of IncludeUnprocessed as its third argument. The
            // date bounds pass through GetValueOrFakeDefault because the interval's ends are
            // nullable.
            var filter = new DocumentExportFilter(dateInterval.From.GetValueOrFakeDefault(), dateInterval.To.GetValueOrFakeDefault(), !IncludeUnprocessed)
                {
                    Types = externalDocumentTypes,
                    StoreCodesFilter = new List<string>(),
                    DepartmentCodesFilter = new List<string>()
                };

            // This replaces the empty list assigned in the initializer. Stores with an empty code
            // are dropped here.
            filter.StoreCodesFilter = Stores.Where(store => !String.IsNullOrEmpty(store.Code))
                .Select(store => store.Code.ToString(CultureInfo.InvariantCulture))
                .ToList();

            // CallSync blocks until the export service replies, so this method runs on the
            // caller's thread, typically the one that owns bw.
            var externalDocuments = TransferServiceClientFactory.ExportService.ExportDocuments(filter).CallSync();

            //Собираем уже непосредственно записи для экспорта
            foreach (var externalDocument in externalDocuments)
            {
                // The specific external types are tested first. Only a document matching none of
                // them is treated as an RMS document, so the order of these branches decides how a
                // document is classified.
                if (externalDocument is ExternalProfitTaking)
                {
                    var record = new ProfitTackingExportDocumentRecord(externalDocument as ExternalProfitTaking);
                    result.Add(new ExportDocumentRecordWrapper(record));
                }
                else if (externalDocument is ExternalCashFlow)
                {
                    // Cash flows are only collected here. They become a single record after the
                    // loop, once the whole batch is known.
                    cashFlows.Add(externalDocument as ExternalCashFlow);
                }
                else if (externalDocument is ExternalEmployeeTimeSheetDocument)
                {
                    var record = new EmployeeTimeSheetDocumentRecord(externalDocument as ExternalEmployeeTimeSheetDocument);
                    result.Add(new ExportDocumentRecordWrapper(record));
                }

                else if (externalDocument is ExternalOrdersDocument)
                {
                    var record = new SessionOrdersDocumentRecord(externalDocument as ExternalOrdersDocument);
                    result.Add(new ExportDocumentRecordWrapper(record));
                }
                else if (externalDocument.Type.NativeType != null &&
                         externalDocument.RmsDocumentGuid.GetValueOrFakeDefault() != Guid.Empty)
                {
                    // This fetches or creates the id list for the native type. The new list is
                    // registered in the dictionary at once, so the Add below writes into the
                    // stored list in both cases.
                    var rmsDocumentTypeExisted =
                        typesForUpdate.TryGetValue(externalDocument.Type.NativeType, out List<Guid> documentIDsForUpdate);
                    if (!rmsDocumentTypeExisted)
                    {
                        documentIDsForUpdate = new List<Guid>();
                        typesForUpdate.Add(externalDocument.Type.NativeType, documentIDsForUpdate);
                    }

                    //Это документ РМС его необходимо дополнить информацией
                    documentIDsForUpdate.Add(externalDocument.RmsDocumentGuid.GetValueOrFakeDefault());
                    // Dictionary.Add throws if two exported documents share the same RMS document
                    // id.
                    externalRmsDocuments.Add(externalDocument.RmsDocumentGuid.GetValueOrFakeDefault(), externalDocument);
                }
                else
                {
                    // A document that has no native type, or that has an empty RMS id, and matches
                    // no known external type stops the whole load with an exception.
                    throw new BrarovoException("Unknown external document");
                }
                // Cancellation is checked after each document. On cancel, the rows built so far
                // are returned without the cash-flow row and without any RMS rows.
                if (bw.CancellationPending)
                {
                    return result;
                }
            }
            // All cash flows from this call become one row. The filter is passed along so that the
            // row's comment can show the period.
            if (cashFlows.Count > 0)
            {
                result.Add(new ExportDocumentRecordWrapper(new CashFlowExportDocumentRecord(cashFlows, filter)));
            }
            // RMS rows are appended last, after the cash-flow row.
            if (externalRmsDocuments.Count > 0)
            {
                result.AddRange(LoadRmsDocumnetInfo(externalRmsDocuments, typesForUpdate, bw));
            }

            return result;
        }

        /// <summary>
        /// Makes one service call per native document type and builds an RmsExportDocumentRecord
        /// for each returned list record. The output order follows dictionary enumeration, then the
        /// order the service returns records within each type.
        /// </summary>
        private List<ExportDocumentRecordWrapper> LoadRmsDocumnetInfo(Dictionary<Guid, ExternalDocument> externalRmsDocuments, Dictionary<DocumentType, List<Guid>> typesForUpdate, IWorkerState bw)
        {
            var result = new List<ExportDocumentRecordWrapper>();
            foreach (var documentType in typesForUpdate)
            {
                var records =
                    ServiceClientFactory.DocumentService.GetIncomingDocumentsRecordsByIds(documentType.Key, documentType.Value)
                        .CallSync();
                foreach (var abstractDocumentListRecord in records)
                {
                    // A returned record whose id is not among the requested external documents is
                    // skipped instead of raising an error.
                    if (!externalRmsDocuments.ContainsKey(abstractDocumentListRecord.DocumentID.GetValueOrFakeDefault()))
                    {
                        continue;
                    }
                    var record = new RmsExportDocumentRecord(abstractDocumentListRecord,
                        externalRmsDocuments[abstractDocumentListRecord.DocumentID.GetValueOrFakeDefault()]);
                    result.Add(new ExportDocumentRecordWrapper(record));
                    // Cancellation is checked only after a record has been added. A type whose
                    // records are all skipped is therefore fetched in full before the next check.
                    if (bw.CancellationPending)
                    {
                        return result;
                    }
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Supplies empty defaults for every field of IExportDocumentRecord: null values, Processed
    /// true and Id Guid.Empty. Subclasses override only what their source document provides, and
    /// they must supply DocumentType and Departments.
    /// </summary>
    internal abstract class EmptyExportDocumentRecord : IExportDocumentRecord
    {
        public virtual DateTime? DateCreated
        {
            get { return null; }
        }

        /// <summary>
        /// The default is true, so a record type without its own processed state always reports
        /// itself as processed.
        /// </summary>
        public virtual bool Processed
        {
            get { return true; }
        }

        public virtual decimal? SumWithoutNds
        {
            get { return null; }
        }

        public virtual decimal? NdsSum
        {
            get { return null; }
        }

        public virtual decimal? SumWithNds
        {
            get { return null; }
        }

        public virtual string Provider
        {
            get { return null; }
        }

        public virtual string Comment
        {
            get { return null; }
        }

        public virtual string StoreFrom
        {
            get { return null; }
        }

        public virtual string StoreTo
        {
            get { return null; }
        }

        public virtual DateTime? Date
        {
            get { return null; }
        }

        public abstract string DocumentType { get; }

        public virtual string Number
        {
            get { return null; }
        }

        public virtual DateTime? LastExport
        {
            get { return null; }
        }

        public virtual DateTime? DateChanged
        {
            get { return null; }
        }

        public virtual int? CashRegNumber
        {
            get { return null; }
        }

        public virtual int? SessionNumber
        {
            get { return null; }
        }

        public virtual Guid Id
        {
            get { return Guid.Empty; }
        }

        public virtual ExternalDocument ExternalDocument
        {
            get { return null; }
        }

        public abstract string Departments { get; }
    }

    /// <summary>
    /// One row that stands for all cash flows loaded in a single Load1CDocuments call. It carries a
    /// period comment, the total sum and the joined department names.
    /// </summary>
    internal class CashFlowExportDocumentRecord : EmptyExportDocumentRecord
    {
        private readonly List<ExternalCashFlow> cashFlows;
        private readonly string comment;
        private readonly decimal sumWithNds;
        private readonly string departments;

        public CashFlowExportDocumentRecord(List<ExternalCashFlow> items, DocumentExportFilter filter)
        {
            cashFlows = items;
            // Line feeds in each comment are replaced with spaces so that a comment stays on one
            // line. This changes the ExternalCashFlow objects themselves, not copies of them. Null
            // or empty comments are left as they are.
            foreach (var externalCashFlow in cashFlows)
            {
                externalCashFlow.Comment = string.IsNullOrEmpty(externalCashFlow.Comment)
                    ? externalCashFlow.Comment
                    : externalCashFlow.Comment.Replace('\n', ' ');
            }

            // The comment is built from the filter's date bounds, formatted as short dates in the
            // current culture.
            comment = String.Format(Resources.CashFlowExportDocumentRecord_CashFlowExportDocumentRecordTransfer,
                filter.DateFrom.ToShortDateString(),
                filter.DateTo.ToShortDateString());

            // Each Sum is read through GetValueOrFakeDefault before it is added. Example: sums 100
            // and 50.5 give a SumWithNds of 150.5.
            foreach (var cashFlow in items)
            {
                sumWithNds += cashFlow.Sum.GetValueOrFakeDefault();
            }

            // The set removes repeated department names. Example: "Bar", "Kitchen", "Bar" gives
            // two names. The join follows set enumeration order, not alphabetical order.
            var departmentsSet = new HashSet<string>();
            foreach (var cashFlow in items)
            {
                departmentsSet.Add(cashFlow.DepartmentName);
            }

            departments = string.Join(", ", departmentsSet.ToArray());
        }

        public List<ExternalCashFlow> CashFlows
        {
            get { return cashFlows; }
        }

        public override string DocumentType
        {
            get { return ExternalDocumentType.CASH_FLOW.GetLocalName(); }
        }

        public override string Comment
        {
            get { return comment; }
        }

        public override decimal? SumWithNds
        {
            get { return new decimal?(sumWithNds); }
        }

        public override string Departments
        {
            get { return departments; }
        }
    }

    /// <summary>
    /// One row per time-sheet document, with a comment built from resource strings.
    /// </summary>
    internal class EmployeeTimeSheetDocumentRecord : EmptyExportDocumentRecord
    {
        [NotNull] private readonly ExternalEmployeeTimeSheetDocument externalEmployeeTimeSheetDocument;
        private readonly string comment;
        private readonly string departments;

        public EmployeeTimeSheetDocumentRecord([NotNull] ExternalEmployeeTimeSheetDocument externalEmployeeTimeSheetDocument)
        {
            this.externalEmployeeTimeSheetDocument = externalEmployeeTimeSheetDocument;
            // The comment starts from a base text. The date part is appended only when Date is
            // set, and the department part only when DepartmentId is not empty. The department
            // part, however, appends DepartmentName.
            comment = Resources.EmploeeTimeSheetDocumentRecordCommentBase;
            if (externalEmployeeTimeSheetDocument.Date != null)
            {
                comment += string.Format(Resources.EmploeeTimeSheetDocumentRecordCommentDateMask, externalEmployeeTimeSheetDocument.Date.GetValueOrFakeDefault());
            }
            if (!string.IsNullOrEmpty(externalEmployeeTimeSheetDocument.DepartmentId))
            {
                comment += Resources.EmploeeTimeSheetDocumentRecordCommentDepartment + externalEmployeeTimeSheetDocument.DepartmentName;
            }
            departments = externalEmployeeTimeSheetDocument.DepartmentName;
        }

        public override ExternalDocument ExternalDocument
        {
            get { return externalEmployeeTimeSheetDocument; }
        }

        public override string DocumentType
        {
            get { return ExternalDocumentType.EMPLOYEE_TIME_ACCOUNTING.GetLocalName(); }
        }

        public override DateTime? Date
        {
            // Date is always returned as a value here, even when the document has no date. In that
            // case it is whatever GetValueOrFakeDefault produces, and the comment has no date
            // part.
            get { return externalEmployeeTimeSheetDocument.Date.GetValueOrFakeDefault(); }
        }

        public override string Number
        {
            get { return externalEmployeeTimeSheetDocument.Number; }
        }

        public override string Comment
        {
            get { return comment; }
        }

        public override string Departments
        {
            get { return departments; }
        }
    }

    /// <summary>
    /// Wraps any record for display and selection. Every field is forwarded to the wrapped record
    /// except Export and LastExport, which are held by the wrapper itself.
    /// </summary>
    public sealed class ExportDocumentRecordWrapper : IExportDocumentRecord
    {
        private readonly IExportDocumentRecord record;

        public ExportDocumentRecordWrapper([NotNull] IExportDocumentRecord record)
        {
            this.record = record;
        }

        public IExportDocumentRecord Record
        {
            get { return record; }
        }

        /// <summary>
        /// Every row starts selected for export.
        /// </summary>
        private bool export = true;

        public bool Export
        {
            get { return export; }
            set { export = value; }
        }

        /// <summary>
        /// Gives 1 for a selected row and 0 otherwise, so the active rows can be counted by summing
        /// this value.
        /// </summary>
        public int IsActiveCount
        {
            get { return export ? 1 : 0; }
        }

        /// <summary>
        /// These counters are static, so they are shared by every wrapper instance. Whatever code
        /// updates them sets them for all rows at once.
        /// </summary>
        public static int TotalCount { get; set; }
        public static int ActiveCount { get; set; }

        /// <summary>
        /// For example, ActiveCount 3 and TotalCount 10 give "3/10". The text is the same on every
        /// row.
        /// </summary>
        public string TotalInfo
        {
            get { return string.Format("{0}/{1}", ActiveCount, TotalCount); }
        }

        public DateTime? DateCreated
        {
            get { return record.DateCreated; }
        }

        public bool Processed
        {
            get { return record.Processed; }
        }

        public decimal? SumWithoutNds
        {
            get { return record.SumWithoutNds; }
        }

        public decimal? NdsSum
        {
            get { return record.NdsSum; }
        }

        public decimal? SumWithNds
        {
            get { return record.SumWithNds; }
        }

        public string Provider
        {
            get { return record.Provider; }
        }

        public string Comment
        {
            get { return record.Comment; }
        }

        public string StoreFrom
        {
            get { return record.StoreFrom; }
        }

        public string StoreTo
        {
            get { return record.StoreTo; }
        }

        public DateTime? Date
        {
            get { return record.Date; }
        }

        public string Number
        {
            get { return record.Number; }
        }

        public string DocumentType
        {
            get { return record.DocumentType; }
        }

        /// <summary>
        /// This does not forward to the record. The record's own LastExport is never read through
        /// the wrapper, and a value set here stays on this wrapper.
        /// </summary>
        public DateTime? LastExport { get; set; }

        public DateTime? DateChanged
        {
            get { return record.DateChanged; }
        }

        public int? CashRegNumber
        {
            get { return record.CashRegNumber; }
        }

        public int? SessionNumber
        {
            get { return record.SessionNumber; }
        }

        public Guid Id
        {
            get { return record.Id; }
        }

        public ExternalDocument ExternalDocument
        {
            get { return record.ExternalDocument; }
        }

        public string Departments
        {
            get { return record.Departments; }
        }
    }

    /// <summary>
    /// One row per profit-taking document. It exposes the cash register and session numbers that
    /// the other record types leave null.
    /// </summary>
    internal class ProfitTackingExportDocumentRecord : EmptyExportDocumentRecord
    {
        [NotNull] private readonly ExternalProfitTaking externalProfitTaking;
        private readonly string comment;
        private readonly string departments;

        public ProfitTackingExportDocumentRecord([NotNull] ExternalProfitTaking item)
        {
            externalProfitTaking = item;
            // The comment is formatted once from the session number, register number, session
            // fiscal number and register serial, in that order.
            comment = string.Format(Resources.ProfitTackingExportDocumentRecordCommentMask, externalProfitTaking.SessionNumber, externalProfitTaking.CashRegisterNumber, externalProfitTaking.SessionFiscalNumber, externalProfitTaking.CashRegisterSerial);
            // This reuses the static item-based department lookup from RmsExportDocumentRecord.
            // Without the fallbacks used for RMS rows, the result may be empty.
            departments = RmsExportDocumentRecord.GetDocumentDepartments(externalProfitTaking);
        }

        public override ExternalDocument ExternalDocument
        {
            get { return externalProfitTaking; }
        }

        /// <summary>
        /// DateCreated and Date both come from the same document date.
        /// </summary>
        public override DateTime? DateCreated
        {
            get { return externalProfitTaking.Date.GetValueOrFakeDefault(); }
        }

        public override decimal? SumWithNds
        {
            get { return externalProfitTaking.TotalSum; }
        }

        public override string Comment
        {
            get { return comment; }
        }

        public override string Number
        {
            get { return externalProfitTaking.Number; }
        }

        public override DateTime? Date
        {
            get { return externalProfitTaking.Date.GetValueOrFakeDefault(); }
        }

        public override string DocumentType
        {
            get { return ExternalDocumentType.PROFIT_TAKING_DOCUMENT.GetLocalName(); }
        }

        public override int? CashRegNumber
        {
            get { return externalProfitTaking.CashRegisterNumber; }
        }

        public override int? SessionNumber
        {
            get { return externalProfitTaking.SessionNumber; }
        }

        /// <summary>
        /// The processed state comes from the document itself, overriding the base default of true.
        /// </summary>
        public override bool Processed
        {
            get
            {
                return externalProfitTaking.Proccessed.GetValueOrFakeDefault();
            }
        }

        public override string Departments
        {
            get { return departments; }
        }
    }

    /// <summary>
    /// Запись для экспорта
    /// </summary>
    public class RmsExportDocumentRecord : IExportDocumentRecord
    {
        private const string CommaSeparator = ", ";

        [NotNull] private readonly AbstractDocumentListRecord record;
        private readonly decimal? sumWithoutNds;
        private readonly decimal? ndsSum;
        private readonly decimal? sumWithNds;
        private readonly string provider;
        private readonly ExternalDocument externalDocument;
        private readonly string departments;


        /// <summary>
        /// The parameterless constructor does nothing and is private, so the public constructor is
        /// the only way to build an instance.
        /// </summary>
        private RmsExportDocumentRecord()
        {
        }


        /// <summary>
        /// Fills sums, provider and stores according to the runtime type of the list record. The
        /// accounting values come first. Outgoing documents and incoming invoices then override the
        /// store names. A record that is not an accounting record keeps null sums and provider, and
        /// null stores unless a later branch sets them.
        /// </summary>
        public RmsExportDocumentRecord([NotNull] AbstractDocumentListRecord abstractRecord, ExternalDocument externalDocument) : this()
        {
            record = abstractRecord;
            this.externalDocument = externalDocument;
            var accountingDocumentRecord = abstractRecord as AccountingDocumentListRecord;
            if (accountingDocumentRecord != null)
            {
                sumWithoutNds = accountingDocumentRecord.SumWithoutNds;
                if (accountingDocumentRecord.Counteragent != null)
                    provider = accountingDocumentRecord.Counteragent.NameLocal;
                StoreFrom = GetStoreName(accountingDocumentRecord.StoreFrom);
                StoreTo = GetStoreName(accountingDocumentRecord.StoreTo);
                // For an inventory document with no SumWithoutNds or a zero SumWithoutNds, all
                // three sums stay null, because sumWithNds is assigned only in the else branch. An
                // inventory document with a non-zero SumWithoutNds gets all three.
                if (abstractRecord is InventoryDocumentListRecord &&
                    (!accountingDocumentRecord.SumWithoutNds.HasValue || accountingDocumentRecord.SumWithoutNds.Value == 0))
                {
                    ndsSum = null;
                    sumWithoutNds = null;
                }
                else
                {
                    ndsSum = accountingDocumentRecord.NDSSum;
                    sumWithNds = accountingDocumentRecord.Sum;
                }
            }

            // For outgoing documents, StoreFrom is the sales store when the accounting StoreFrom
            // is set. Otherwise it lists every store of the document.
            var outgoingDocumentListRecord = abstractRecord as OutgoingDocumentListRecord;
            if (outgoingDocumentListRecord != null)
            {
                StoreFrom = accountingDocumentRecord.StoreFrom == null
                    ? GetStoreNames(abstractRecord.StoresList)
                    : GetStoreName(outgoingDocumentListRecord.SalesStore);
                StoreTo = GetStoreName(outgoingDocumentListRecord.StoreTo);
            }

            // This runs after the outgoing branch, so for an incoming invoice without a target
            // store, StoreTo is the joined list of the document's stores.
            if (abstractRecord is IncomingInvoiceListRecord && accountingDocumentRecord.StoreTo == null)
            {
                // Контрагент к накладным которые поступают с внешних систем может быть не привязан, потому что они автоматически синхронизируются.
                // Поэтому мы в качестве него отображаем склад
                StoreTo = GetStoreNames(abstractRecord.StoresList);
            }

            //Сформируем сразу строку отделов документа
            departments = this.GetDocumentDepartments();
        }

        public virtual AbstractDocumentListRecord Record
        {
            get { return record; }
        }

        public ExternalDocument ExternalDocument
        {
            get { return externalDocument; }
        }

        public virtual DateTime? DateCreated
        {
            get { return record.DateCreated; }
        }

        public virtual bool Processed
        {
            get { return record.Processed; }
        }

        public virtual decimal? SumWithoutNds
        {
            get { return sumWithoutNds; }
        }

        public virtual decimal? NdsSum
        {
            get { return ndsSum; }
        }

        public virtual decimal? SumWithNds
        {
            get { return sumWithNds; }
        }

        public virtual string Provider
        {
            get { return provider; }
        }

        public virtual string Comment
        {
            get { return record.Comment; }
        }

        public string StoreFrom { get; private set; }

        public string StoreTo { get; private set; }

        public virtual DateTime? Date
        {
            get { return record.Date.GetValueOrFakeDefault(); }
        }

        public virtual string Number
        {
            get { return record.Number; }
        }

        public virtual string DocumentType
        {
            get { return record.Type.GetLocalName(); }
        }

        public virtual DateTime? DateChanged
        {
            get { return record.DateModified; }
        }

        public virtual int? CashRegNumber
        {
            get { return null; }
        }

        public virtual int? SessionNumber
        {
            get { return null; }
        }

        public Guid Id
        {
            get { return record.DocumentID.GetValueOrFakeDefault(); }
        }


        public string Departments
        {
            get { return departments; }
        }

        /// <summary>
        /// Joins the local names of the stores with ", ". A null store contributes an empty name,
        /// so stores "Main" and null give "Main, ".
        /// </summary>
        private static string GetStoreNames(IEnumerable<Store> stores)
        {
            return string.Join(CommaSeparator, stores.Select(GetStoreName));
        }

        /// <summary>
        /// A null store yields an empty string instead of null, so the store columns show blanks
        /// rather than nulls.
        /// </summary>
        private static string GetStoreName(Store store)
        {
            return store == null ? string.Empty : store.NameLocal;
        }

        /// <summary>
        /// Tries three sources in order and stops at the first non-empty result: the department
        /// names on the external document's items, then the record's DepartmentsString, then the
        /// departments of the record's stores.
        /// </summary>
        private string GetDocumentDepartments()
        {
            var departments = GetDocumentDepartments(externalDocument);
            if (string.IsNullOrEmpty(departments))
            {
                //Если не получилось получить отделы из документа, то получаем из записи
                departments = record.DepartmentsString;
            }

            // Stores without a department are skipped. The remaining names are sorted
            // case-insensitively in the current culture and may repeat if several stores share a
            // department.
            if (string.IsNullOrEmpty(departments))
            {
                //Если так же не получили отделы из записи, то получаем отделы по списку складов
                departments = string.Join(CommaSeparator,
                    record.StoresList.Where(store => store.DepartmentEntity != null)
                        .Select(store => store.DepartmentEntity.NameLocal)
                        .OrderBy(s => s, StringComparer.CurrentCultureIgnoreCase));
            }

            return departments;
        }

        /// <summary>
        /// Collects department names from the items of an external document. Store items give
        /// DepartmentName, and internal transfer items give DepartmentNameFrom. Any other item kind
        /// adds nothing.
        /// </summary>
        public static string GetDocumentDepartments(ExternalDocument externalDocument)
        {
            //Передаем непосредственно документы и отдаем список отделов
            var departments = new HashSet<string>();
            // The set keeps each name once. An item that is both a store item and an internal
            // transfer item can add two names. The result is empty when there are no matching
            // items, which lets the instance method move on to its fallbacks.
            foreach (var item in externalDocument.Items)
            {
                if (item is ExternalStoreDocumentItem)
                {
                    departments.Add(((ExternalStoreDocumentItem)item).DepartmentName);
                }
                if (item is ExternalInternalTransferItem)
                {
                    departments.Add(((ExternalInternalTransferItem)item).DepartmentNameFrom);
                }
            }

            return string.Join(CommaSeparator, departments.ToArray());
        }
    }
}
