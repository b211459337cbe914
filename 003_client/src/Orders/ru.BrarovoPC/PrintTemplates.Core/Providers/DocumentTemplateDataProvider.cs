/*
 * Base for document print providers that load full documents from the server before building
 * models. A caller first passes list records to SetServerRecords and then calls FillData. FillData
 * fetches the documents and their item costs synchronously and hands both to OnGetDataFromServer,
 * which subclasses override. ConvertServerItemsToUiItems and FillDocumentItemByProduct help
 * subclasses turn server items into UI records and then into template model items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common.Extensions;
using Brarovo.Common.Models;
using Brarovo.Data;
using Brarovo.Framework.Common.Currency;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Models.Documents;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    public abstract class DocumentTemplateDataProvider<TRecord, TProperties> : TemplateDataProvider<TRecord, TProperties>, IDocumentTemplateDataProvider
        where TRecord : class
        where TProperties : class
    {
        protected DocumentTemplateDataProvider(List<TRecord> items, TProperties properties) : base(items, properties)
        {
        }
        protected List<AbstractDocumentListRecord> ServerRecords { get; set; }

        /// <summary>
        /// Reports 0 both before SetServerRecords is called and after it is given null.
        /// </summary>
        public int ServerRecordsCount
        {
            get { return ServerRecords != null ? ServerRecords.Count : 0; }
        }

        /// <summary>
        /// Hook for subclasses, called only when both documents and costs came back non-null. The
        /// base version does nothing.
        /// </summary>
        protected virtual void OnGetDataFromServer(List<AbstractDocument> serverRecords, Dictionary<Guid, decimal> costs)
        {
        }

        public void SetServerRecords(List<AbstractDocumentListRecord> records)
        {
            ServerRecords = records;
        }

        /// <summary>
        /// With no server records set, nothing is loaded. Subclasses that override this should call
        /// the base to keep the server load.
        /// </summary>
        public virtual void FillData()
        {
            if (ServerRecords != null)
            {
                GetDataFromServer();
            }
        }

        /// <summary>
        /// Exits quietly at each step: on an empty record list, when no documents come back, or
        /// when no costs come back. In each of these cases the hook is not called.
        /// </summary>
        private void GetDataFromServer()
        {
            if (!ServerRecords.Any())
            {
                return;
            }
            // Null records are skipped when collecting IDs, and a missing DocumentID is passed
            // through GetValueOrFakeDefault.
            var documentsIds = ServerRecords.Where(uiRecord => uiRecord != null).Select(uiRecord => uiRecord.DocumentID.GetValueOrFakeDefault()).ToList();

            // Only the first record's Type is sent, so all records in one call are requested as
            // that document type.
            var documents = ServiceClientFactory.DocumentService.GetDocuments(ServerRecords[0].Type, documentsIds).CallSync();

            if (documents == null)
            {
                return;
            }

            var costs = ServiceClientFactory.DocumentService.GetDocumentsItemsCosts(documents.Select(doc => doc.Id).ToList()).CallSync();
            if (costs == null)
            {
                return;
            }

            OnGetDataFromServer(documents, costs);
        }

        /// <summary>
        /// Items with no cost entry, or with an Amount of 0, keep their default cost fields but are
        /// still added to the result.
        /// </summary>
        protected IEnumerable<IncomingDocumentRecord> ConvertServerItemsToUiItems(IEnumerable<IncomingDocumentItem> serverItems, Dictionary<Guid, decimal> costs)
        {
            var uiItems = new List<IncomingDocumentRecord>();
            foreach (var documentItem in serverItems)
            {
                if (documentItem == null || documentItem.Product == null) /* Продукт скрыт - выбрасываем */
                {
                    continue;
                }
                var uiRecord = new IncomingDocumentRecord(documentItem);
                if (costs.ContainsKey(documentItem.Id) && documentItem.Amount != 0)
                {
                    // The per-unit cost is the item's total cost divided by its amount, then
                    // rounded: a cost of 100 for an amount of 3 gives 33.333… before
                    // CurrencyHelper rounds it. CostWhole keeps the unrounded total.
                    uiRecord.CostForOne = CurrencyHelper.MoneyPrecisionMoneyRound(costs[documentItem.Id] / documentItem.Amount);
                    uiRecord.CostWhole = costs[documentItem.Id];
                }
                uiItems.Add(uiRecord);
            }
            return uiItems;
        }

        /// <summary>
        /// Copies one UI record into a template item. record.Product is read for MainUnit, so it
        /// must not be null. Both cost values are marked as not evaluable and carry the stored
        /// figures.
        /// </summary>
        public void FillDocumentItemByProduct(BaseModelDocumentItem item, IncomingDocumentRecord record)
        {
            item.Product = ConverterToEntity.ToModelProduct(record.Product);
            // A record without a barcode gives a null Barcode instead of a converted container.
            item.Barcode = record.Barcode != null ? ConverterToEntity.ToModelBarcodeContainer(record.Barcode.BarcodeContainer) : null;
            item.Container = ConverterToEntity.ToModelContainer(record.Container);
            item.MainUnit = ConverterToEntity.ToModelMeasureUnit(record.Product.MainUnit);
            item.Amount = record.Amount;
            item.ContainerCount = record.ContainerAmount;
            item.CostPrice = new ModelEvaluableDecimalValue {IsEvaluable = false, Value = record.CostForOne};
            item.CostPriceSum = new ModelEvaluableDecimalValue { IsEvaluable = false, Value = record.CostWhole };
            item.SumContainer = record.Price;
        }
    }
}
