/*
 * Turns server-side internal transfer documents into print template models in two stages.
 * OnGetDataFromServer scans the server documents and keeps only the InternalTransfer ones. For
 * each, it stores a pair of converted item records and a header properties object in the inherited
 * Containers collection. ConvertToModels then walks those pairs and builds one
 * ModelInternalTransfer per pair, copying the header and turning each record into an item with
 * product data and both stores' rests. ConvertToModels sees only entries already in Containers, so
 * it returns an empty list if nothing was added before it runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common.Models;
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Documents.InternalTransfer;

namespace Brarovo.UI.PrintTemplates.Core.Providers {
    /// <summary>
    /// Провайдер данных для документа Перемещение на склад
    /// </summary>
    public class InternalTransferDataProvider : DocumentTemplateDataProvider<IncomingDocumentRecord, InternalTransferProperties> {
        #region Constructor

        public InternalTransferDataProvider()
            : this(null, null) {
            // empty
        }

        public InternalTransferDataProvider(List<IncomingDocumentRecord> items, InternalTransferProperties properties)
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
                // Documents of any other type are skipped without error, so a mixed list yields
                // entries for the transfers only.
                if (xn is Brarovo.Data.InternalTransfer) {
                    var serverModel = xn as Brarovo.Data.InternalTransfer;

                    var properties = new InternalTransferProperties {
                        Number = serverModel.DocumentNumber,
                        Datе = serverModel.DateIncoming,
                        Conception = serverModel.Conception,
                        Comment = serverModel.Comment,
                        StoreFrom = serverModel.StoreFrom,
                        StoreTo = serverModel.StoreTo
                    };

                    // The costs dictionary is passed straight through to the base conversion
                    // together with the document's items, and ToList gives the stored key a
                    // concrete list.
                    var records = ConvertServerItemsToUiItems(serverModel.DocItems, costs).ToList();
                    // The record list is the key and the header the value, so each transfer
                    // document becomes exactly one entry.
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

            // One template model is produced per stored entry, in the order Containers enumerates
            // them.
            foreach (var xn in Containers) {
                var readyModel = new ModelInternalTransfer();

                var records = xn.Key;
                var properties = xn.Value;

                readyModel.Properties.Number = properties.Number;
                readyModel.Properties.Date = properties.Datе;
                // Conception and both stores are server objects here and are turned into template
                // model types by the Converter extension methods.
                readyModel.Properties.Conception = properties.Conception.ToModelConception();
                readyModel.Properties.Comment = properties.Comment;
                readyModel.Properties.StoreFrom = properties.StoreFrom.ToModelStore();
                readyModel.Properties.StoreTo = properties.StoreTo.ToModelStore();

                foreach (IncomingDocumentRecord x in records) {
                    var item = new ModelInternalTransferItem();

                    // The shared product fields are filled first and the two amounts are assigned
                    // afterwards, so the amounts below are the values the item keeps even if the
                    // shared fill sets them.
                    FillDocumentItemByProduct(item, x);

                    item.AmountFrom = x.RestInStoreFromBefore;
                    item.AmountTo = x.RestInStoreToBefore;

                    readyModel.Items.Add(item);
                }

                result.Add(readyModel);
            }

            return result;
        }
    }
}
