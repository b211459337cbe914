/*
 * Builds print models for outgoing invoice documents. OnGetDataFromServer picks the
 * OutgoingInvoice documents from the server list, builds a header from each document's own fields
 * and wraps each OutgoingInvoiceItem in an InvoiceRecord. It then stores the record list with its
 * header in the inherited Containers collection. ConvertToModels reads each stored pair back and
 * produces one ModelOutgoingInvoice whose properties and item lines are converted to template
 * model types through the Converter extension methods. Records here are built directly rather than
 * through ConvertServerItemsToUiItems, so cost values are read from each InvoiceRecord itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Brarovo.Common.Models;
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Documents.OutgoingInvoice;

namespace Brarovo.UI.PrintTemplates.Core.Providers {
    /// <summary>
    /// Провайдер данных для документа Расходная накладная
    /// </summary>
    public class OutgoingInvoiceDataProvider : DocumentTemplateDataProvider<InvoiceRecord, OutgoingInvoiceProperties> {
        #region Constructor

        public OutgoingInvoiceDataProvider()
            : this(null, null) {
            // empty
        }

        public OutgoingInvoiceDataProvider(List<InvoiceRecord> items, OutgoingInvoiceProperties properties)
            : base(items, properties) {
            // empty
        }

        #endregion

        /// <summary>
        /// Заполнение локальных переменных с серверных данных
        /// </summary>
        /// <param name="serverRecords">Серверные документы</param>
        /// <param name="costs">Себестоимости продукта(не используется в данном методе)</param>
        protected override void OnGetDataFromServer(List<AbstractDocument> serverRecords, Dictionary<Guid, decimal> costs) {
            foreach (AbstractDocument xn in serverRecords) {
                // The as cast yields null for any other document type, and the check below uses
                // that null to skip the document.
                var serverModel = xn as Brarovo.Data.OutgoingInvoice;

                if (serverModel != null) {
                    var properties = new OutgoingInvoiceProperties {
                        Number = serverModel.DocumentNumber,
                        Date = serverModel.DateIncoming,
                        Conception = serverModel.Conception,
                        Comment = serverModel.Comment,
                        BuyerType = serverModel.RevenueDebitAccount.Type.CounteragentType,
                        Buyer = serverModel.Supplier,
                        DefaultStore = serverModel.DefaultStore,
                        AccountRevenue = serverModel.RevenueAccount,
                        AccountTo = serverModel.AccountTo
                    };

                    var lstRec = new List<InvoiceRecord>();
                    // One BindingList instance is created per document, and that same instance is
                    // given to every record of the document; it is not itself stored in
                    // Containers.
                    var lst = new BindingList<InvoiceRecord>();

                    // OfType drops any item that is not an OutgoingInvoiceItem, so an invoice with
                    // none still gets an entry, with an empty record list.
                    foreach (OutgoingInvoiceItem item in serverModel.Items.OfType<OutgoingInvoiceItem>()) {
                        lstRec.Add(new InvoiceRecord(item, serverModel.Supplier, lst));
                    }

                    Containers.Add(lstRec, properties);
                }
            }
        }

        /// <summary>
        /// Конвертирование данных в модели для шаблонов
        /// </summary>
        /// <returns>Модели для шаблонов</returns>
        public override List<IModelTemplate> ConvertToModels() {
            var result = new List<IModelTemplate>();

            foreach (var xn in Containers) {
                var readyModel = new ModelOutgoingInvoice();

                var records = xn.Key;
                var properties = xn.Value;

                #region Properties

                readyModel.Properties.Number = properties.Number;
                readyModel.Properties.Date = properties.Date;
                readyModel.Properties.Conception = properties.Conception.ToModelConception();
                readyModel.Properties.Comment = properties.Comment;
                readyModel.Properties.DefaultStore = properties.DefaultStore.ToModelStore();
                // The buyer type is converted separately from the buyer because it was read from
                // the revenue debit account, not from the buyer object.
                readyModel.Properties.BuyerType = properties.BuyerType.ToModelCounteragentType();
                readyModel.Properties.Buyer = properties.Buyer.ToModelUser();
                readyModel.Properties.AccountRevenue = properties.AccountRevenue.ToModelAccount();
                readyModel.Properties.AccountTo = properties.AccountTo.ToModelAccount();

                #endregion

                #region Items

                foreach (InvoiceRecord x in records) {
                    var item = new ModelOutgoingInvoiceItem {
                        Product = x.Product.ToModelProduct(),
                        Store = x.Store.ToModelStore(),
                        Barcode = x.Barcode != null ? x.Barcode.BarcodeContainer.ToModelBarcodeContainer() : null,
                        Container = x.Container.ToModelContainer(),
                        MainUnit = x.Product.MainUnit.ToModelMeasureUnit(),
                        ContainerCount = x.PackageAmount,
                        Amount = x.InCount,
                        SumContainer = x.Price,
                        SumTotal = x.InPrice,
                        SumWithoutNds = x.SummWithoutNDS,
                        NdsPercent = x.Nds,
                        NdsSum = x.NDSSumm,
                        CostPrice = x.CostPrice.ToModelEvaluableDecimalValue(),
                        CostPriceSum = x.CostPriceSummary.ToModelEvaluableDecimalValue(),
                        AmountBefore = x.ChangeBefore,
                        AmountAfter = x.ChangeAfter,
                        Discount = x.Discount
                    };

                    readyModel.Items.Add(item);
                }

                #endregion

                result.Add(readyModel);
            }

            return result;
        }
    }
}
