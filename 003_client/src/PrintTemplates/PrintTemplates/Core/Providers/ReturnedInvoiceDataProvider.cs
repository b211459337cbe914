/*
 * Turns returned-invoice documents fetched from the server into printable models in two stages.
 * OnGetDataFromServer picks out each ReturnedInvoice, builds a header properties object and a list
 * of line records from it, and stores the pair in the inherited Containers map with the record
 * list as key. ConvertToModels later walks Containers and maps each pair through ConverterToEntity
 * into a ModelReturnedInvoice, giving one model per entry.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common.Extensions;
using Brarovo.Common.Models;
using Brarovo.Common.Static.StaticProviders;
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Documents.ReturnedInvoice;
using Brarovo.UI.PrintTemplates.Models.Entity;

#endregion

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    public class ReturnedInvoiceDataProvider : DocumentTemplateDataProvider<AbstractInvoiceRecord, ReturnedInvoiceProperties>
    {
        /// <summary>
        /// Parameterless form passes null items and properties to the base, so document data comes
        /// in later through OnGetDataFromServer.
        /// </summary>
        public ReturnedInvoiceDataProvider() :
            this(null, null)
        {
        }

        public ReturnedInvoiceDataProvider(List<AbstractInvoiceRecord> items, ReturnedInvoiceProperties properties) :
            base(items, properties)
        {
        }

        /// <summary>
        /// Builds one Containers entry per ReturnedInvoice in serverRecords; documents of any other
        /// type are passed over without error.
        /// </summary>
        protected override void OnGetDataFromServer(List<AbstractDocument> serverRecords,
            Dictionary<Guid, decimal> costs)
        {
            foreach (var document in serverRecords)
            {
                // The as-cast yields null for non-returned-invoice documents, which the following
                // check uses to skip them.
                var returnedInvoice = document as ReturnedInvoice;

                if (returnedInvoice != null)
                {
                    var guidDoc = returnedInvoice.Id;
                    // Matches the document to an inherited ServerRecords entry by id to read its
                    // incoming-invoice caption; when no entry matches, InvoiceText stays an empty
                    // string.
                    var documentProperties = ServerRecords.FirstOrDefault(x => x.DocumentID.GetValueOrFakeDefault() == guidDoc);
                    string invoiceText = "";

                    invoiceText = documentProperties != null ? documentProperties.IncomingInvoiceCaptionString : "";

                    var receiptProperty = new ReturnedInvoiceProperties
                    {
                        Number = returnedInvoice.DocumentNumber,
                        Date = returnedInvoice.DateIncoming,
                        Conception = returnedInvoice.Conception,
                        Comment = returnedInvoice.Comment,
                        DefaultStore = returnedInvoice.DefaultStore,
                        InvoiceText = invoiceText,
                        Supplier = returnedInvoice.Supplier,
                        AccountTo = returnedInvoice.AccountTo
                    };

                    var list = new List<AbstractInvoiceRecord>();
                    // OfType keeps only ReturnedInvoiceItem lines, so items of other types in the
                    // document produce no record.
                    var returnedInvoiceItems = returnedInvoice.Items.OfType<ReturnedInvoiceItem>();

                    foreach (var item in returnedInvoiceItems)
                    {
                        var record = new AbstractInvoiceRecord();
                        
                        record.AmountInMeasureUnit = item.Amount;

                        record.InvoiceProduct = item.Product;
                        // Nullable item values go through GetValueOrFakeDefault before being
                        // stored on the record.
                        record.NDSPercent = item.NdsPercent.GetValueOrFakeDefault();
                        record.Price = item.Price.GetValueOrFakeDefault();
                        record.RecordDiscount = item.DiscountSum.GetValueOrFakeDefault();
                        record.RecordStore = item.Store;
                        record.SumWithoutNDS = item.SumWithoutNds.GetValueOrFakeDefault();
                        record.RecordSum = item.Sum.GetValueOrFakeDefault();
                        // Tax is derived as gross minus net: Sum 120 and SumWithoutNds 100 give
                        // NDSSum 20.
                        record.NDSSum = item.Sum.GetValueOrFakeDefault() - item.SumWithoutNds.GetValueOrFakeDefault();
                        record.Item = item;
                        // The container is looked up on the product by the item's ContainerId, and
                        // the next line divides by its Count.
                        record.ProductContainer = item.Product.GetContainerById(item.ContainerId.GetValueOrFakeDefault());

                        // Converts the measure-unit amount into a container count: 12 units in a
                        // container with Count 6 gives 2.
                        record.AmountInContainer = record.AmountInMeasureUnit/ record.ProductContainer.Count;

                        list.Add(record);
                    }

                    // The record list is the key and the header the value; ConvertToModels reads
                    // them back as Key and Value.
                    Containers.Add(list, receiptProperty);
                }
            }
        }

        /// <summary>
        /// Переопределяем обработку модели
        /// </summary>
        public override List<IModelTemplate> ConvertToModels()
        {
            var tempModels = new List<IModelTemplate>();

            // One ModelReturnedInvoice is produced per Containers entry, in enumeration order.
            foreach (var container in Containers)
            {
                var modelInvoice = new ModelReturnedInvoice();

                var items = container.Key;
                var properties = container.Value;

                modelInvoice.Properties.Number = properties.Number;
                modelInvoice.Properties.Date = properties.Date;
                // Entity-typed header fields go through ConverterToEntity, while number, date and
                // comment are copied as they are.
                modelInvoice.Properties.Conception = ConverterToEntity.ToModelConception(properties.Conception);
                modelInvoice.Properties.Comment = properties.Comment;
                modelInvoice.Properties.DefaultStore = ConverterToEntity.ToModelStore(properties.DefaultStore);
                modelInvoice.Properties.AccountTo = ConverterToEntity.ToModelAccount(properties.AccountTo);
                modelInvoice.Properties.Supplier = ConverterToEntity.ToModelUser(properties.Supplier);

                // Carries the caption found in OnGetDataFromServer, empty when no matching server
                // record existed.
                modelInvoice.Properties.Invoice = properties.InvoiceText;

                foreach (var item in items)
                {
                    var modelItem = new ModelReturnedInvoiceItem();

                    modelItem.Product = ConverterToEntity.ToModelProduct(item.Product);
                    modelItem.Store = ConverterToEntity.ToModelStore(item.Store);
                    // The barcode model is built only when the record has a BarCode; otherwise the
                    // item gets null.
                    modelItem.Barcode = item.BarCode != null ? ConverterToEntity.ToModelBarcodeContainer(item.BarCode.BarcodeContainer): null;
                    modelItem.Container = ConverterToEntity.ToModelContainer(item.ProductContainer);
                    modelItem.MainUnit = ConverterToEntity.ToModelMeasureUnit(item.Product.MainUnit);
                    modelItem.ContainerCount = item.AmountInContainer;
                    modelItem.Amount = item.Amount;
                    // The line price fills SumContainer, and RecordSum fills SumTotal.
                    modelItem.SumContainer = item.Price;
                    modelItem.SumTotal = item.RecordSum;
                    modelItem.SumWithoutNds = item.SumWithoutNDS;
                    modelItem.NdsPercent = item.NDSPercent;
                    modelItem.NdsSum = item.NDSSum;
                    modelItem.CostPrice = ConverterToEntity.ToModelEvaluableDecimalValue(item.CostPrice);
                    // The cost sum is wrapped as a non-evaluable value, unlike CostPrice, which
                    // goes through the converter.
                    modelItem.CostPriceSum = new ModelEvaluableDecimalValue {IsEvaluable = false, Value = item.CostPriceSummary};
                    modelItem.AmountBefore = item.RemainsBefore;
                    modelItem.AmountAfter = item.RemainsAfter;
                    modelItem.Discount = item.RecordDiscount;

                    modelInvoice.Items.Add(modelItem);
                }

                tempModels.Add(modelInvoice);
            }

            return tempModels;
        }
    }
}
