/*
 * Prepares disassembly documents for printing as ModelDisassemble templates. OnGetDataFromServer
 * keeps only DisassembleDocument entries and converts their lines with ConvertServerItemsToUiItems
 * using the supplied costs. It also builds an extra record for the document's own product, whose
 * cost is the total of those lines. Each header carries that product record and is stored with its
 * lines in Containers. ConvertToModels later turns every stored pair into a model, filling both
 * the line items and the header's ProductInfo through FillDocumentItemByProduct.
 */
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common.Extensions;
using Brarovo.Common.Models;
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Documents;
using Brarovo.UI.PrintTemplates.Models.Documents.Disassemble;
using Brarovo.UI.PrintTemplates.Core.Converter;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    /// <summary>
    /// Фабрика данных для печати документа типа "Разбор" (<see cref="ModelDisassemble"/>) в шаблон. 
    /// </summary>
    public class DisassembleDocumentDataProvider : DocumentTemplateDataProvider<IncomingDocumentRecord, DisassembleDocumentProperties>
    {
        /// <summary>
        /// Создает пустой экземпляр фабрики DisassembleDocumentDataProvider.
        /// </summary>
        public DisassembleDocumentDataProvider() : this(null, null)
        {
        }

        /// <summary>
        /// Создает экземпляр фабрики DisassembleDocumentDataProvider с инициализацией данных для печати.
        /// </summary>
        /// <param name="items">Данные продуктов из документа.</param>
        /// <param name="properties">Данные шапки документа.</param>
        public DisassembleDocumentDataProvider(List<IncomingDocumentRecord> items, DisassembleDocumentProperties properties) :
            base(items, properties)
        {
        }

        /// <summary>
        /// Конвертация данных с сервера в данные для печати.
        /// </summary>
        /// <param name="serverRecords">Докумены полученные с сервера.</param>
        /// <param name="costs">Себестоимости продуктов.</param>
        protected override void OnGetDataFromServer(List<AbstractDocument> serverRecords,
            Dictionary<System.Guid, decimal> costs)
        {
            foreach (var document in serverRecords)
            {
                // Documents of any other type give null here and are skipped.
                var doc = document as DisassembleDocument;
                if (doc == null)
                {
                    continue;
                }

                var properties = new DisassembleDocumentProperties
                {
                    Number = doc.DocumentNumber,
                    Datе = doc.DateIncoming,
                    StoreFrom = doc.StoreFrom,
                    StoreTo = doc.StoreTo,
                    Conception = doc.Conception,
                    Comment = doc.Comment
                };
                // ToList fixes the converted lines in a list, so the cost sum below and the list
                // stored in Containers use the same record objects.
                var items = ConvertServerItemsToUiItems(doc.DocItems, costs).ToList();
                // The document's product, amount, unit and container are wrapped in a record with
                // a new Guid and the default product size and amount factor. This lets the product
                // be printed by the same code as the lines.
                var productRecord = new IncomingDocumentRecord(
                    new IncomingDocumentItem(System.Guid.NewGuid(),
                        0,
                        doc.Product,
                        ProductSizeServerConstants.INSTANCE.DefaultProductSize,
                        ProductSizeServerConstants.INSTANCE.DefaultAmountFactor.GetValueOrFakeDefault(),
                        doc.Amount,
                        doc.AmountUnit,
                        doc.ContainerId.GetValueOrFakeDefault(),
                        null));
                // The product's total cost is the sum of the line costs. The unit cost divides
                // that total by the record's Amount and rounds it with the money helper, and an
                // Amount of 0 gives 0 instead of a division by zero. For example, lines costing 30
                // and 20 with an Amount of 4 give CostWhole 50 and CostForOne 12.5 before
                // rounding.
                productRecord.CostWhole = items.Sum(item => item.CostWhole);
                productRecord.CostForOne =
                    productRecord.Amount != 0
                        ? Framework.Common.Currency.CurrencyHelper.MoneyPrecisionMoneyRound(
                            productRecord.CostWhole / productRecord.Amount)
                        : 0;
                // The product record travels in the header, not in the item list, so it is never
                // counted among the printed lines.
                properties.ProductRecord = productRecord;
                Containers.Add(items, properties);
            }
        }

        /// <summary>
        /// Конвертация списка <see cref="IncomingDocumentRecord"/>, полученных с сервера,
        /// в список шаблонов документов.
        /// </summary>
        /// <returns>Список заполненных <see cref="ModelDisassemble"/>.</returns>
        public override List<IModelTemplate> ConvertToModels()
        {
            var models = new List<IModelTemplate>();
            foreach (var list in Containers)
            {
                var model = new ModelDisassemble();
                var items = list.Key;
                var properties = list.Value;
                // Header fields are mapped one to one. The conception and both stores pass through
                // ConverterToEntity.
                model.Properties.Number = properties.Number;
                model.Properties.Date = properties.Datе;
                model.Properties.Conception = ConverterToEntity.ToModelConception(properties.Conception);
                model.Properties.Comment = properties.Comment;
                model.Properties.StoreFrom = ConverterToEntity.ToModelStore(properties.StoreFrom);
                model.Properties.StoreTo = ConverterToEntity.ToModelStore(properties.StoreTo);

                foreach (var item in items)
                {
                    var modelItem = new ModelDisassembleItem();
                    // FillDocumentItemByProduct fills each line model from its record, so the same
                    // filling code serves both lines and the product header.
                    FillDocumentItemByProduct(modelItem, item);
                    model.Items.Add(modelItem);
                }

                // ProductInfo is built from the header's ProductRecord, which OnGetDataFromServer
                // sets for documents loaded from the server.
                model.Properties.ProductInfo = new BaseModelDocumentItem();
                FillDocumentItemByProduct(model.Properties.ProductInfo, properties.ProductRecord);
                models.Add(model);
            }

            return models;
        }
    }
}
