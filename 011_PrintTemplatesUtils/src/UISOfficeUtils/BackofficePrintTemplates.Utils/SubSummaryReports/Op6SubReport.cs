/*
 * Turns an OLAP query result for one session into OP6 print reports, one per pair of sending and
 * receiving stores. The row, column, aggregate and filter properties describe the query: rows by
 * sender, receiver and dish, columns by payment type, summing the integer dish amount, limited to
 * the session and to the allowed payment types. GetData passes the returned Report to
 * CreatePrintTemplateFactory. That method groups rows by store pair through GetOp6Data, drops
 * pairs that cross departments, and builds a header for each remaining pair. Most members are
 * virtual, so derived reports can reshape the query or the output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.UI.PrintTemplates.Reports.OP6;

namespace Brarovo.UI.PrintTemplates.Utils
{
    public class Op6OlapReport : IOlapSubReport
    {
        /// <summary>
        /// These field names both request the OLAP layout and read cells back out of each data row
        /// in GetOp6Data, so the two uses must stay in step.
        /// </summary>
        protected const String StoreFromId = "Store.Id";
        protected const String StoreToID = "StoreTo.Id";
        protected const String DishName = "DishName";
        protected const String DishCode = "DishCode";
        protected const String DishMeasureUnit = "DishMeasureUnit";
        protected const String NonCashPaymentTypeId = "NonCashPaymentType.Id";
        protected const String DishAmountInt = "DishAmountInt";
        private const String SessionID = "SessionID";
        private readonly Guid sessionId;
        protected readonly DateTime sessionDateTime;

        public Op6OlapReport(Guid sessionId, DateTime sessionDateTime)
        {
            this.sessionId = sessionId;
            this.sessionDateTime = sessionDateTime;
        }

        public virtual IEnumerable<string> RowFields
        {
            get { return new List<string> {StoreFromId, StoreToID, DishName, DishCode, DishMeasureUnit}; }
        }

        public virtual IEnumerable<string> ColFields
        {
            get { return new List<string> {NonCashPaymentTypeId}; }
        }

        public virtual IEnumerable<string> AggregateFields
        {
            get { return new List<string> {DishAmountInt}; }
        }

        /// <summary>
        /// A new dictionary is built on each access. The session filter keys on SessionID, which is
        /// not among the row fields, so it only restricts which rows come back.
        /// </summary>
        public virtual Dictionary<string, FilterCriteria> Filters
        {
            get
            {
                var res = new Dictionary<string, FilterCriteria>();
                res[SessionID] = SessionFilter;
                res[NonCashPaymentTypeId] = ConfigurablePaymentTypeFilter;
                return res;
            }
        }

        private FilterIncludeValuesCriteria SessionFilter
        {
            get { return new FilterIncludeValuesCriteria(sessionId); }
        }

        private FilterIncludeValuesCriteria ConfigurablePaymentTypeFilter
        {
            get { return new FilterIncludeValuesCriteria(ConfigurablePaymentTypes.Select(t => t.Id.ToString())); }
        }

        public virtual IMultiReportFactory GetData(Report source)
        {
            return CreatePrintTemplateFactory(source);
        }

        [NotNull]
        protected virtual IEnumerable<ConfigurablePaymentType> ConfigurablePaymentTypes
        {
            get
            {
                // ОГРАНИЧИВАЕМ ТИПЫ ВСТРОЕННЫМИ СИСТЕМНЫМИ ТИПАМИ С СОХРАНИВШЕЙСЯ ЛОГИКОЙ
                return
                    Brarovo.Framework.Data.EntityManager.INSTANCE.GetAll<ConfigurablePaymentType>()
                        .Where(t =>
                        {
                            // Types whose processor is none of these six kinds are excluded. Their
                            // ids are left out of the payment-type filter, and their names look up
                            // as an empty string. Because Where is deferred, each enumeration of
                            // this property, including every name lookup per row, queries the
                            // entity manager again.
                            return t.DocumentProcessor is WriteoffDocumentProcessor
                                   || t.DocumentProcessor is InternalTransferProcessor
                                   || t.DocumentProcessor is ProductionDocumentProcessor
                                   || t.DocumentProcessor is TransformationDocumentProcessor
                                   || t.DocumentProcessor is OutgoingInvoiceDocumentProcessor
                                   || t.DocumentProcessor is SalesDocumentProcessor;
                        });
            }
        }

        /// <summary>
        /// A missing receiver counts as a match, so rows with only a sender are always kept.
        /// Otherwise both stores must belong to departments with the same id.
        /// </summary>
        protected static bool ContainsSameDepartment([NotNull] Store from, Store to)
        {
            return null == to || (from.GetDepartment().Id == to.GetDepartment().Id);
        }

        /// <summary>
        /// The Guid constructor throws if the string is not a valid Guid. An id that is not among
        /// the allowed types yields null.
        /// </summary>
        protected ConfigurablePaymentType GetConfigurablePaymentType([NotNull] String stringId)
        {
            var id = new Guid(stringId);
            return ConfigurablePaymentTypes.FirstOrDefault(i => i.Id == id);
        }

        [NotNull]
        protected String GetConfigurablePaymentTypeName([NotNull] String stringId)
        {
            var t = GetConfigurablePaymentType(stringId);
            // Callers always get a string, so a payment type that is unknown or not allowed prints
            // as an empty name.
            return null == t ? "" : t.NameLocal;
        }

        [NotNull]
        protected virtual OP6MultiReportFactory CreatePrintTemplateFactory([NotNull] Report source)
        {
            var report = new SortedDictionary<OP6TemplateProperties, IEnumerable<OP6TemplateItem>>();
            var data = GetOp6Data(source);
            foreach (var item in data)
            {
                var sender = Brarovo.Framework.Data.EntityManager.INSTANCE.Get<Store>(item.Key.First);
                // GetOp6Data stores Guid.Empty for a missing receiver. It is mapped back to null
                // here, so the department check passes and the receiver name prints empty.
                var receiver = item.Key.Second != Guid.Empty ? Brarovo.Framework.Data.EntityManager.INSTANCE.Get<Store>(item.Key.Second) : null;
                if (ContainsSameDepartment(sender, receiver))
                {
                    var prop = new OP6TemplateProperties(
                        PrintTemplateHeaderSettingsHelper.Create(new List<Store> {sender}),
                        sender.NameLocal,
                        receiver != null ? receiver.NameLocal : "",
                        sessionDateTime,
                        "");
                    // Assigning through the indexer means a later group whose properties compare
                    // equal to an earlier one replaces it instead of adding a second report.
                    report[prop] = item.ToList();
                }
            }

            return GetPrintTemplateFactory(report);
        }

        [NotNull]
        protected virtual IEnumerable<IGrouping<Pair<Guid, Guid>, OP6TemplateItem>> GetOp6Data([NotNull] Report source)
        {
            // Each row needs a non-null sender, dish name, measure unit and payment type, since
            // ToString is called on them directly. A missing dish code becomes an empty string.
            // Grouping on the sender and receiver pair keeps each pair's items together.
            return
                source.Data.Select(
                    p =>
                    new
                    {
                        StoreFromId = new Guid(p[StoreFromId].ToString()),
                        StoreToId = p[StoreToID] != null ? new Guid(p[StoreToID].ToString()) : Guid.Empty,
                        Item = new OP6TemplateItem(
                        p[DishName].ToString(),
                        p[DishCode] != null ? p[DishCode].ToString() : "",
                        p[DishMeasureUnit].ToString(),
                        GetConfigurablePaymentTypeName(p[NonCashPaymentTypeId].ToString()),
                        Convert.ToDecimal(p[DishAmountInt]))
                    })
                    .GroupBy(
                        i => new Pair<Guid, Guid>(i.StoreFromId, i.StoreToId),
                        i => i.Item
                );
        }

        [NotNull]
        protected virtual OP6MultiReportFactory GetPrintTemplateFactory([NotNull] SortedDictionary<OP6TemplateProperties, IEnumerable<OP6TemplateItem>> report)
        {
            // The factory is an OP6ReportFactory built from the whole sorted dictionary. Derived
            // classes can override this method to return another factory.
            return new OP6ReportFactory(report);
        }
    }
}
