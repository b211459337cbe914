/*
 * Produces print models for production documents in the same two stages as the internal transfer
 * provider; only the server and model types differ. OnGetDataFromServer keeps only the
 * ProductionDocument entries from the server list and builds header properties with number, date,
 * conception, comment and both stores. It converts the document items through the base
 * ConvertServerItemsToUiItems with the product costs and stores the pair in the inherited
 * Containers. ConvertToModels later builds one ModelProduction with item lines per stored pair,
 * and returns an empty list if Containers holds nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.Common.Models;
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Documents.Production;

namespace Brarovo.UI.PrintTemplates.Core.Providers {
    /// <summary>
    /// Провайдер данных для документа Продукция
    /// </summary>
    public class ProductionDataProvider : DocumentTemplateDataProvider<IncomingDocumentRecord, ProductionProperties> {
        #region Constructor

        public ProductionDataProvider()
            : this(null, null) {
            // empty
        }

        public ProductionDataProvider(List<IncomingDocumentRecord> items, ProductionProperties properties)
            : base(items, properties) {
            // empty
        }

        #endregion

        /// <summary>
        /// Заполнение локальных переменных с серверных данных
        /// </summary>
        /// <param name="serverRecords">Серверные документы</param>
        /// <param name="costs">Себестоимости продукта</param>
        protected override void OnGetDataFromServer(List<AbstractDocument> serverRecords, Dictionary<Guid, decimal> costs) {
            foreach (AbstractDocument xn in serverRecords) {
                // The as cast gives null for any other document type, and such documents are
                // skipped by the check below.
                var serverModel = xn as Brarovo.Data.ProductionDocument;

                if (serverModel != null) {
                    var properties = new ProductionProperties {
                        Number = serverModel.DocumentNumber,
                        Date = serverModel.DateIncoming,
                        Conception = serverModel.Conception,
                        Comment = serverModel.Comment,
                        StoreFrom = serverModel.StoreFrom,
                        StoreTo = serverModel.StoreTo
                    };

                    // The costs dictionary is passed through unchanged together with the
                    // document's items, and ToList gives the stored key a concrete list.
                    var records = ConvertServerItemsToUiItems(serverModel.DocItems, costs).ToList();
                    // The record list is the key and the header the value, so each production
                    // document yields one entry.
                    Containers.Add(records, properties);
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
                var readyModel = new ModelProduction();

                var records = xn.Key;
                var properties = xn.Value;

                readyModel.Properties.Number = properties.Number;
                readyModel.Properties.Date = properties.Date;
                // Conception and both stores are server objects and are converted to template
                // model types by the Converter extension methods.
                readyModel.Properties.Conception = properties.Conception.ToModelConception();
                readyModel.Properties.Comment = properties.Comment;
                readyModel.Properties.StoreFrom = properties.StoreFrom.ToModelStore();
                readyModel.Properties.StoreTo = properties.StoreTo.ToModelStore();

                foreach (IncomingDocumentRecord x in records) {
                    var item = new ModelProductionItem();

                    // The shared product fields are filled first and the two store amounts are
                    // assigned after, so the amounts set below are the ones the item keeps.
                    FillDocumentItemByProduct(item, x);

                    item.AmountFrom = x.RestInStoreFromBefore;
                    item.AmountTo = x.RestInStoreToBefore;

                    readyModel.Items.Add(item);
                }

                // Models are appended in the order Containers enumerates its entries.
                result.Add(readyModel);
            }

            return result;
        }
    }
}
