/*
 * Builds an OP6 transfer report split into one page per conception. Each OLAP data row becomes an
 * item with a signed amount. Rows failing the department check on their stores are dropped, and
 * the rest are grouped by conception name. Payment types with no rows get zero-amount items for
 * every distinct dish on their conception's page, so their columns still appear. The pages are
 * copied into a sorted dictionary and passed to a ConceptionOP6ReportFactory.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using JetBrains.Annotations;

using Brarovo.UI.PrintTemplates.Reports.OP6;

using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Data;

namespace Brarovo.UI.PrintTemplates.Utils
{
    /// <summary>
    /// Бланк перемещения с поддержкой концепций.
    /// </summary>
    public class ConceptionOp6OlapReport : Op6OlapReport
    {
        /// <summary>Инициализация нового экземпляра класса <see cref="ConceptionOp6OlapReport" />.</summary>
        /// <param name="sessionId">Идентификатор сессии.</param>
        public ConceptionOp6OlapReport(Guid sessionId, DateTime sessionDateTime) : base(sessionId, sessionDateTime)
        {
        }

        /// <summary>Инициализация нового экземпляра класса <see cref="ConceptionOp6OlapReport" />.</summary>
        /// <param name="sessionId">Идентификатор сессии.</param>
        public ConceptionOp6OlapReport(Guid sessionId, DateTime sessionDateTime, Guid conceptionId) : base(sessionId, sessionDateTime)
        {
            this.conceptionId = conceptionId;
        }

        /// <summary>
        /// Guid.Empty means no filtering by conception; only the three-argument constructor sets
        /// another value.
        /// </summary>
        private readonly Guid conceptionId = Guid.Empty;

        protected override IEnumerable<ConfigurablePaymentType> ConfigurablePaymentTypes
        {
            get
            {
                // When a filter is set, a payment type whose processor has no conception yields
                // Guid.Empty from GetConceptionId and is therefore excluded.
                return conceptionId == Guid.Empty ? base.ConfigurablePaymentTypes :
                                                    base.ConfigurablePaymentTypes.Where(pt => GetConceptionId(pt) == conceptionId);
            }
        }

        [NotNull]
        protected string GetConceptionName(string paymentTypeId)
        {
            // Resolves the id through GetConfigurablePaymentType, then reads the conception from
            // the type's document processor.
            return GetConceptionName(GetConfigurablePaymentType(paymentTypeId));
        }

        [NotNull]
        protected string GetConceptionName([NotNull] ConfigurablePaymentType paymentType)
        {
            // The cast throws InvalidCastException if the processor does not derive from
            // AbstractDocumentProcessor.
            var documentProcessor = (AbstractDocumentProcessor) paymentType.DocumentProcessor;
            // Items without a conception get an empty name, so they all fall into one page keyed
            // by "".
            return documentProcessor.Conception == null ? "" : documentProcessor.Conception.NameLocal;
        }

        protected Guid GetConceptionId(ConfigurablePaymentType paymentType)
        {
            var documentProcessor = (AbstractDocumentProcessor) paymentType.DocumentProcessor;
            return documentProcessor.Conception == null ? Guid.Empty : documentProcessor.Conception.Id;
        }

        protected decimal GetAmountByPaymentTypeOperation([NotNull] string paymentTypeId, decimal value)
        {
            // The processor type decides the sign of the amount shown for the payment type's
            // column.
            AbstractDocumentProcessor documentProcessor = (AbstractDocumentProcessor)GetConfigurablePaymentType(paymentTypeId).DocumentProcessor;
            // Outgoing movements are negated, so an amount of 3 on a writeoff becomes -3.
            if (documentProcessor is SalesDocumentProcessor ||
                documentProcessor is OutgoingInvoiceDocumentProcessor ||
                documentProcessor is WriteoffDocumentProcessor ||
                documentProcessor is InternalTransferProcessor)
                return value * (-1);
            // Production is incoming and keeps its sign.
            if (documentProcessor is ProductionDocumentProcessor)
                return value;
            if (documentProcessor is TransformationDocumentProcessor)
                return ((TransformationDocumentProcessor) documentProcessor).Operation == ItemOperation.SUBSTRACTION ? value * (-1) : value;
            // Any other processor type stops report building with BrarovoException.
            throw new BrarovoException(String.Format("Unknown DocumentProcessor type {0}", documentProcessor.GetType().Name));            
        }

        /// <inheritdoc cref="OlapReport.CreatePrintTemplateFactory" />
        [NotNull]
        protected override OP6MultiReportFactory CreatePrintTemplateFactory([NotNull] Brarovo.Data.Report source)
        {
            // A SortedDictionary orders pages by the comparison defined on OP6TemplateProperties.
            var template = new SortedDictionary<OP6TemplateProperties, IEnumerable<OP6TemplateItem>>();
            var data = GetConceptionData(source);
            // Blank items must be added to the lists in data before they are copied into template,
            // or the empty columns would be missing.
            AddBlankPaymentTypes(data, GetRemainingPaymentTypes(source));
            foreach (OP6TemplateProperties key in data.Keys)
                template[key] = data[key];
            return GetPrintTemplateFactory(template);
        }

        /// <inheritdoc cref="OlapReport.CreatePrintTemplateFactory" />
        [NotNull]
        protected virtual Dictionary<OP6TemplateProperties, List<OP6TemplateItem>> GetConceptionData([NotNull] Brarovo.Data.Report source)
        {
            // The query is lazy and runs once, when GroupBy enumerates it. StoreFromId must hold a
            // Guid string, while a null StoreToID gives a null destination store.
            var conceptionItems = source.Data.Select(p => new
                                                          {
                                                              StoreFrom = EntityManager.INSTANCE.Get<Store>(new Guid(p[StoreFromId].ToString())),
                                                              StoreTo = p[StoreToID] == null ? null : EntityManager.INSTANCE.Get<Store>(new Guid(p[StoreToID].ToString())),
                                                              Conception = GetConceptionName(p[NonCashPaymentTypeId].ToString()),
                                                              Item = new OP6TemplateItem(
                                                                  p[DishName].ToString(),
                                                                  p[DishCode] == null ? "" : p[DishCode].ToString(),
                                                                  p[DishMeasureUnit].ToString(),
                                                                  GetConfigurablePaymentTypeName(p[NonCashPaymentTypeId].ToString()),
                                                                  GetAmountByPaymentTypeOperation(p[NonCashPaymentTypeId].ToString(), Convert.ToDecimal(p[DishAmountInt])))
                                                          }).Where(i => ContainsSameDepartment(i.StoreFrom, i.StoreTo));

            // The page header is built from the source store of the first item in each conception
            // group. Rows from other stores in the same conception share that header.
            var template = conceptionItems.GroupBy(i => i.Conception)
                                          .Select(i => new
                                          {
                                              Properties = new OP6TemplateProperties(PrintTemplateHeaderSettingsHelper.Create(new List<Store> { i.First().StoreFrom }), "", "", sessionDateTime, i.Key),
                                              Items = i.Select(j => j.Item).ToList()
                                          })
                                          .ToDictionary(p => p.Properties, p => p.Items);
            return template;
        }

        /// <summary>
        /// Получение платежных типов, для которых нет данных по аналитике (перемещения по ним не производились)
        /// </summary>
        protected IEnumerable<ConfigurablePaymentType> GetRemainingPaymentTypes(Brarovo.Data.Report source)
        {
            // Except compares by the default equality of ConfigurablePaymentType and also drops
            // duplicates. The result is lazy and is re-evaluated each time it is enumerated.
            return ConfigurablePaymentTypes.Except(source.Data.Select(p => GetConfigurablePaymentType(p[NonCashPaymentTypeId].ToString())));
        }

        /// <summary>
        /// Добавление пустых нулевых записей для платежных типов, для которых нет данных по аналитике
        /// </summary>
        protected void AddBlankPaymentTypes(Dictionary<OP6TemplateProperties, List<OP6TemplateItem>> data, IEnumerable<ConfigurablePaymentType> typesWithoutData)
        {
            // Only the lists stored as values change, not the keys, so enumerating Keys here is
            // valid.
            foreach (OP6TemplateProperties op6TemplateProperties in data.Keys)
            {
                var dishes = data[op6TemplateProperties];
                // Anonymous types compare by value, so dishes with the same name, code and unit
                // count once. ToList fixes the set before items are added to the same list.
                var uniqueDishes = dishes.Select(i => new
                {
                    Name = i.ProductName,
                    Code = i.ProductCode,
                    Unit = i.ProductUnit
                }).Distinct().ToList();

                // Payment types are matched to a page by conception name. For example, 2 dishes
                // and 3 matching types add 6 zero-amount items.
                foreach (var dish in uniqueDishes)
                    foreach (var paymentType in typesWithoutData.Where(p => GetConceptionName(p) == op6TemplateProperties.Conception))
                        dishes.Add(new OP6TemplateItem(
                            dish.Name,
                            dish.Code,
                            dish.Unit,
                            paymentType.NameLocal,
                            paymentType.Id.ToString(),
                            paymentType.NameLocal,
                            0m,
                            0));
            }
        }

        /// <inheritdoc cref="OlapReport.CreatePrintTemplateFactory" />
        [NotNull]
        protected override OP6MultiReportFactory GetPrintTemplateFactory([NotNull] SortedDictionary<OP6TemplateProperties, IEnumerable<OP6TemplateItem>> report)
        {
            // Overridden so the sorted pages are rendered by the conception-aware factory.
            return new ConceptionOP6ReportFactory(report);
        }
    }
}
