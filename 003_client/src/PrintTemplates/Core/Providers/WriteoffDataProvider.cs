/*
 * Turns write-off documents fetched from the server into printable write-off models.
 * OnGetDataFromServer keeps only the WriteoffDocument entries, copies their header fields into
 * WriteoffProperties and converts their lines with the supplied cost map. It stores each converted
 * item list with its properties in the inherited Containers. ConvertToModels later walks
 * Containers and maps every such pair, field by field, into a ModelWriteoff with one
 * ModelWriteoffItem per record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common.Models;
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Models.Documents.Writeoff;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    public class WriteoffDataProvider : DocumentTemplateDataProvider<IncomingDocumentRecord, WriteoffProperties>
    {
        public WriteoffDataProvider() : this(null, null)
        {
        }

        public WriteoffDataProvider(List<IncomingDocumentRecord> items, WriteoffProperties properties) : base(items, properties)
        {
        }

        /// <summary>
        /// Documents of any other type are skipped without error, so N write-offs among the server
        /// records give N entries in Containers and later N models; costs is handed unchanged to
        /// ConvertServerItemsToUiItems.
        /// </summary>
        protected override void OnGetDataFromServer(List<AbstractDocument> serverRecords, Dictionary<Guid, decimal> costs)
        {
            foreach (AbstractDocument document in serverRecords)
            {
                var writeoff = document as WriteoffDocument;
                if (writeoff != null)
                {
                    var properties = new WriteoffProperties()
                    {
                        Number = writeoff.DocumentNumber,
                        Datе = writeoff.DateIncoming,
                        Conception = writeoff.Conception,
                        Comment = writeoff.Comment,
                        DefaultStore = writeoff.Store,
                        StoreTo = writeoff.DocStoreTo,
                        AccountTo = writeoff.AccountTo,
                    };
                    // ToList materializes the converted sequence before it is stored, so the
                    // container holds a finished list.
                    var items = ConvertServerItemsToUiItems(writeoff.DocItems, costs).ToList();
                    Containers.Add(items, properties);
                }
            }
        }

        public override List<Models.Common.IModelTemplate> ConvertToModels()
        {
            var models = new List<Models.Common.IModelTemplate>();
            foreach (var container in Containers)
            {
                var model = new ModelWriteoff();

                // Key is the item list and Value the properties, matching the argument order used
                // in Containers.Add above.
                var incomings = container.Key;
                var properties = container.Value;
                model.Properties.Number = properties.Number;
                model.Properties.Date = properties.Datе;
                model.Properties.Conception = ConverterToEntity.ToModelConception(properties.Conception);
                model.Properties.Comment = properties.Comment;
                model.Properties.DefaultStore = ConverterToEntity.ToModelStore(properties.DefaultStore);
                model.Properties.StoreTo = ConverterToEntity.ToModelStore(properties.StoreTo);
                model.Properties.AccountTo = ConverterToEntity.ToModelAccount(properties.AccountTo);

                // Each record's Product is dereferenced for MainUnit, so every record must carry a
                // product; Barcode is optional and maps to a null barcode container when absent.
                foreach (IncomingDocumentRecord incoming in incomings)
                {
                    // Cost price and cost sum are marked not evaluable and carry the record's
                    // per-unit and whole cost as given; AmountFrom and AmountTo are the rests in
                    // the source and destination stores before the write-off.
                    var item = new ModelWriteoffItem()
                    {
                        Product = ConverterToEntity.ToModelProduct(incoming.Product),
                        Barcode = incoming.Barcode != null ? ConverterToEntity.ToModelBarcodeContainer(incoming.Barcode.BarcodeContainer) : null,
                        Container = ConverterToEntity.ToModelContainer(incoming.Container),
                        MainUnit = ConverterToEntity.ToModelMeasureUnit(incoming.Product.MainUnit),
                        Amount = incoming.Amount,
                        ContainerCount = incoming.ContainerAmount,
                        CostPrice = new Models.Entity.ModelEvaluableDecimalValue() { IsEvaluable = false, Value = incoming.CostForOne },
                        CostPriceSum = new Models.Entity.ModelEvaluableDecimalValue() { IsEvaluable = false, Value = incoming.CostWhole },
                        SumContainer = incoming.Price,
                        AmountFrom = incoming.RestInStoreFromBefore,
                        AmountTo = incoming.RestInStoreToBefore
                    };
                    model.Items.Add(item);
                }
                models.Add(model);
            }
            return models;
        }
    }
}
