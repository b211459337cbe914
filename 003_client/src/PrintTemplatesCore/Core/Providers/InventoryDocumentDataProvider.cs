/*
 * Builds print models for inventory documents in two passes. OnGetDataFromServer keeps only
 * IncomingInventory documents and expands each one into inventory form records through
 * GenerateItems. It stores those records in Containers together with a properties object that
 * holds the header fields and the shortage and surplus sums. ConvertToModels later walks
 * Containers and turns each entry into one ModelInventory, converting the header entities and each
 * record into a ModelInventoryItem with actual, expected, excess and shortage values.
 * ConvertToModels reads whatever Containers holds at the time it is called.
 */
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common.Extensions;
using Brarovo.Common.Models;
using Brarovo.Common.Models.Helpers;
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Models;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Documents.Inventory;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    public class InventoryDocumentDataProvider : DocumentTemplateDataProvider<InventoryFormRecord, InventoryDocumentProperties>
    {
        public InventoryDocumentDataProvider()
            : this(null, null)
        {
        }


        public InventoryDocumentDataProvider(List<InventoryFormRecord> items, InventoryDocumentProperties properties)
            : base(items, properties)
        {
        }


        protected override void OnGetDataFromServer(List<AbstractDocument> serverRecords, Dictionary<System.Guid, decimal> costs)
        {
            foreach (var serverRecord in serverRecords)
            {
                    var inventory = serverRecord as IncomingInventory;
                    // Documents of any other type are skipped, so a list with no IncomingInventory
                    // adds no containers.
                    if (inventory == null)
                        continue;
                    // Runs on the inventory before any records are generated, so GenerateItems and
                    // the header properties see the document as it is after this call.
                    inventory.BugFixInventory();
                    var records = GenerateItems(inventory).ToList();

                    var properties = new InventoryDocumentProperties
                    {
                        Number = inventory.DocumentNumber,
                        Datе = inventory.DateIncoming,
                        Store = inventory.Store,
                        Conception = inventory.Conception,
                        Comment = inventory.Comment,
                        ShortageAccount = inventory.AccountShortage,
                        ShortageSum = records.GetShortageSum(()=>true),
                        SurplusAccount = inventory.AccountSurplus,
                        SurplusSum = records.GetSurplusSum(()=>true)
                    };
                    // Each inventory becomes one Containers entry and later one ModelInventory.
                    Containers.Add(records, properties);
            }
        }

        /// <summary>
        /// Builds the printed rows in stages: second-step records come from the document, fixed
        /// item costs are looked up by document Id, and third-step records are computed from both
        /// plus the incoming date and store. Records without a Product are dropped because
        /// ConvertToModels reads item.Product.MainUnit, which would throw for a null Product.
        /// </summary>
        private IEnumerable<InventoryFormRecord> GenerateItems(IncomingInventory document)
        {
            var secondStageRecords = InventoryFormRecordHelper.GetSecondStepRecords(document).ToList();
            var costs = InventoryFormRecordHelper.GetFixedItemsCosts(document.Id);
            var thirdStageRecords =
                InventoryFormRecordHelper.GetThirdStepRecords(costs, secondStageRecords, document.DateIncoming,
                                                              document.Store, document.Id)
                                         .Where(r => r.Product != null)
                                         .ToList();
            return thirdStageRecords;
        }

        public override List<IModelTemplate> ConvertToModels()
        {
            // One ModelInventory is produced per Containers entry, in enumeration order.
            var lst = new List<IModelTemplate>();
            foreach (var container in Containers)
            {
                var model = new ModelInventory();
                var collection = container.Key;
                var property = container.Value;
                model.Properties.Number = property.Number;
                model.Properties.Date = property.Datе;
                model.Properties.Conception = ConverterToEntity.ToModelConception(property.Conception);
                model.Properties.Comment = property.Comment;
                model.Properties.DefaultStore = ConverterToEntity.ToModelStore(property.Store);
                model.Properties.ShortageAccount = ConverterToEntity.ToModelAccount(property.ShortageAccount);
                model.Properties.ShortageSum = property.ShortageSum;
                model.Properties.SurplusAccount = ConverterToEntity.ToModelAccount(property.SurplusAccount);
                model.Properties.SurplusSum = property.SurplusSum;

                foreach (var item in collection)
                {
                    // Compares the actual amount with the book count; a positive result means more
                    // was found than recorded.
                    var comparison = item.FullAmount.CompareTo(item.BookCount);
                    // The item is an excess when the actual amount is above the book count and a
                    // shortage when it is below; on equal amounts the sign of
                    // FullAdditionCostPrice decides, with zero counting as excess. Example:
                    // FullAmount 12 and BookCount 10 give comparison 1 and excess true; FullAmount
                    // 10 and BookCount 10 with a cost of -5 give a shortage.
                    var excess = comparison != 0 ? comparison > 0 : item.FullAdditionCostPrice.Value.GetValueOrFakeDefault() >= 0;
                    // Only one of Excess and Shortage is filled; the other gets an empty
                    // CountSumValue. Shortage values are negated, so an addition count of -2 and a
                    // cost of -30 print as 2 and 30. A missing SumAfter or SumBefore becomes 0 in
                    // the actual and expected remains, and a null Barcode yields a null model
                    // barcode.
                    var newItem = new ModelInventoryItem
                                      {
                                          Product = ConverterToEntity.ToModelProduct(item.Product),
                                          Barcode = item.Barcode != null
                                                        ? ConverterToEntity.ToModelBarcodeContainer(item.Barcode.BarcodeContainer)
                                                        : null,
                                          Container = ConverterToEntity.ToModelContainer(item.Container),
                                          ContainerCount = item.ContainerCount,
                                          MainUnit = ConverterToEntity.ToModelMeasureUnit(item.Product.MainUnit),
                                          CostPrice = ConverterToEntity.ToModelEvaluableDecimalValue(item.CostPrice),
                                          ActualRemain =
                                              new ModelInventoryItem.CountSumValue(item.FullAmount,
                                                                                   EvaluableDecimalValue.GetNullableDecimal(
                                                                                       item.SumAfter) ?? 0),
                                          ExpectedRemain =
                                              new ModelInventoryItem.CountSumValue(item.BookCount,
                                                                                   EvaluableDecimalValue.GetNullableDecimal(
                                                                                       item.SumBefore) ?? 0),

                                          Excess = excess
                                                       ? new ModelInventoryItem.CountSumValue(
                                                             item.FullAdditionCount,
                                                             item.FullAdditionCostPrice.Value.GetValueOrFakeDefault())
                                                       : new ModelInventoryItem.CountSumValue(),
                                          Shortage = !excess
                                                         ? new ModelInventoryItem.CountSumValue(
                                                               -item.FullAdditionCount,
                                                               -item.FullAdditionCostPrice.Value.GetValueOrFakeDefault())
                                                         : new ModelInventoryItem.CountSumValue()
                                      };

                    model.Items.Add(newItem);
                }
                lst.Add(model);
            }
            return lst;
        }
    }
}
