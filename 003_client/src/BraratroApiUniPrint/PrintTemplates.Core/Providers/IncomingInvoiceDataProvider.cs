/*
 * Turns incoming-invoice documents received from the server into printable ModelIncomingInvoice
 * templates in two stages. OnGetDataFromServer keeps only IncomingInvoice documents. It copies
 * each document's header into an IncomingInvoiceProperties, wraps the document's lines as
 * InvoiceRecord objects, and adds the pair to the inherited Containers collection. ConvertToModels
 * then walks Containers and builds one model per stored pair, mapping the header fields and every
 * line through ConverterToEntity. The models reflect only what Containers holds when
 * ConvertToModels runs, so the loading step has to happen first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Brarovo.Common.Extensions;
using Brarovo.Common.Models;
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Documents;
using Brarovo.UI.PrintTemplates.Models.Documents.IncomingInvoice;
using Brarovo.UI.PrintTemplates.Core.Converter;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    /// <summary>
    /// Фабрика данных для печати документа типа "Приходная накладная" (<see cref="ModelIncomingInvoice"/>) в шаблон. 
    /// </summary>
    public class IncomingInvoiceDataProvider : DocumentTemplateDataProvider<InvoiceRecord, IncomingInvoiceProperties>
    {
        /// <summary>
        /// Создает пустой экземпляр фабрики IncomingInvoiceDataProvider.
        /// </summary>
        public IncomingInvoiceDataProvider() : this(null, null)
        {
        }

        /// <summary>
        /// Создает экземпляр фабрики IncomingInvoiceDataProvider с инициализацией данных для печати.
        /// </summary>
        /// <param name="items">Данные продуктов из документа.</param>
        /// <param name="properties">Данные шапки документа.</param>
        public IncomingInvoiceDataProvider(
            List<InvoiceRecord> items,
            IncomingInvoiceProperties properties) :
            base(items, properties)
        {
        }

        /// <summary>
        /// Конвертация данных с сервера в данные для печати.
        /// </summary>
        /// <param name="serverRecords">Докумены полученные с сервера.</param>
        /// <param name="costs">Себестоимости продуктов.</param>
        protected override void OnGetDataFromServer(
            List<AbstractDocument> serverRecords,
            Dictionary<System.Guid, decimal> costs)
        {
            foreach (var document in serverRecords)
            {
                // The as-cast yields null for any other document type, so a mixed list is accepted
                // and anything that is not an incoming invoice is skipped without error.
                var doc = document as IncomingInvoice;
                if (doc == null)
                {
                    continue;
                }

                // Header values are copied unchanged. The IncomingDate and DueDate values are
                // stored as they are, and a missing value is only replaced later, in
                // ConvertToModels.
                var properties = new IncomingInvoiceProperties
                {
                    Number = doc.DocumentNumber,
                    Date = doc.DateIncoming,
                    Conception = doc.Conception,
                    IncomingNumber = doc.IncomingDocumentNumber,
                    Comment = doc.Comment,
                    Supplier = doc.Supplier,
                    DefaultStore = doc.DefaultStore,
                    Employee = doc.EmployeePassToAccount,
                    InvoiceText = doc.Invoice,
                    DateFrom = doc.IncomingDate,
                    DateDue = doc.DueDate,
                    TransportInvoiceNumber = doc.TransportInvoiceNumber
                };
                var items = new List<InvoiceRecord>();
                // One BindingList is created per document, and the same instance is handed to
                // every InvoiceRecord of that document. Nothing is added to it here.
                var invoiceItems = new BindingList<InvoiceRecord>();
                // OfType drops any line that is not an IncomingInvoiceItem, so there can be fewer
                // records than doc.Items. Every record of the document also receives the
                // document's Supplier.
                foreach (var item in doc.Items.OfType<IncomingInvoiceItem>())
                {
                    items.Add(new InvoiceRecord(
                        item,
                        doc.Supplier,
                        invoiceItems
                    ));
                }
                // Each document becomes its own entry, pairing its record list with its header.
                // ConvertToModels reads the pair back as Key and Value.
                Containers.Add(items, properties);
            }
        }

        /// <summary>
        /// Конвертация списка <see cref="InvoiceRecord"/>, полученных с сервера,
        /// в список шаблонов документов.
        /// </summary>
        public override List<IModelTemplate> ConvertToModels()
        {
            // One ModelIncomingInvoice is produced for each Containers entry. An empty Containers
            // gives an empty list.
            var models = new List<IModelTemplate>();
            
            foreach (var list in Containers)
            {
                var model = new ModelIncomingInvoice();
                var items = list.Key;
                var properties = list.Value;

                model.Properties.Number = properties.Number;
                model.Properties.Date = properties.Date;
                // Conception, Supplier, DefaultStore and Employee are server objects, so they pass
                // through ConverterToEntity. Plain numbers and text are assigned directly.
                model.Properties.Conception = ConverterToEntity.ToModelConception(properties.Conception);
                model.Properties.IncomingNumber = properties.IncomingNumber;
                model.Properties.Comment = properties.Comment;
                model.Properties.Supplier = ConverterToEntity.ToModelUser(properties.Supplier);
                model.Properties.DefaultStore = ConverterToEntity.ToModelStore(properties.DefaultStore);
                model.Properties.Employee = ConverterToEntity.ToModelUser(properties.Employee);
                model.Properties.InvoiceText = properties.InvoiceText;
                // A missing date becomes DateTime.MaxValue rather than staying null. An invoice
                // with no DueDate therefore prints DateDue as DateTime.MaxValue, and the same
                // applies to DateFrom.
                model.Properties.DateFrom = properties.DateFrom.GetValueOrDefault(DateTime.MaxValue);
                model.Properties.DateDue = properties.DateDue.GetValueOrDefault(DateTime.MaxValue);
                model.Properties.TransportInvoiceNumber = properties.TransportInvoiceNumber;

                foreach (var item in items)
                {
                    // Barcode is the only value checked for null before conversion. Product is
                    // dereferenced directly to read MainUnit, so each record needs a Product. A
                    // null ActualAmount prints as 0, and CostPrice and CostPriceSummary go through
                    // ToModelEvaluableDecimalValue instead of being copied.
                    var modelItem = new ModelIncomingInvoiceItem
                    {
                        Product = ConverterToEntity.ToModelProduct(item.Product),
                        Store = ConverterToEntity.ToModelStore(item.Store),
                        Barcode =
                            (item.Barcode != null)
                                ? ConverterToEntity.ToModelBarcodeContainer(
                                    item.Barcode.BarcodeContainer)
                                : null,
                        Container = ConverterToEntity.ToModelContainer(item.Container),
                        MainUnit = ConverterToEntity.ToModelMeasureUnit(item.Product.MainUnit),
                        ContainerCount = item.PackageAmount,
                        Amount = item.InCount,
                        ActualAmount = item.ActualAmount.GetValueOrDefault(0),
                        SumContainer = item.Price,
                        SumTotal = item.InPrice,
                        SumWithoutNds = item.SummWithoutNDS,
                        NdsPercent = item.Nds,
                        NdsSum = item.NDSSumm,
                        CostPrice = ConverterToEntity.ToModelEvaluableDecimalValue(item.CostPrice),
                        CostPriceSum =
                            ConverterToEntity.ToModelEvaluableDecimalValue(item.CostPriceSummary),
                        AmountBefore = item.ChangeBefore,
                        AmountAfter = item.ChangeAfter,
                        Discount = item.Discount,
                        SupplierProduct = ConverterToEntity.ToModelProduct(item.SupplierProduct)
                    };
                    // Lines are added in the order of the record list, which follows the order of
                    // OfType over doc.Items.
                    model.Items.Add(modelItem);
                }

                models.Add(model);
            }

            return models;
        }
    }
}
