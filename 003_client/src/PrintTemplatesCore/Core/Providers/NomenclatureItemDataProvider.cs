/*
 * Turns nomenclature item data into ModelNomenclatureItem print models, one per datum.
 * ConvertToModel copies the product fields, scales the fat, fiber, carbohydrate and energy
 * amounts, and uses ConverterToEntity to fill model lists from modifiers, containers, barcodes,
 * supplier infos and food value records. The data is kept as the sequence given to the
 * constructor, and ModelCount and each ConvertToModels call enumerate it again.
 */
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common.Extensions;
using Brarovo.Common.Models;
using Brarovo.Framework.Common;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Reports.Nomenclature;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    public class NomenclatureItemDataProvider : ITemplateDataProvider
    {
        private readonly IEnumerable<INomenclatureItemData> nomenclatureItemData;

        public NomenclatureItemDataProvider(IEnumerable<INomenclatureItemData> nomenclatureItemData)
        {
            this.nomenclatureItemData = nomenclatureItemData;
        }

        /// <summary>
        /// Wraps a single datum with AsSequence so that both constructors share the same storage
        /// and conversion path.
        /// </summary>
        public NomenclatureItemDataProvider(INomenclatureItemData nomenclatureItemDatum) : this(nomenclatureItemDatum.AsSequence())
        {
        }

        public int ModelCount
        {
            // Count() enumerates the stored sequence on each call, so a lazily computed sequence
            // is evaluated again every time.
            get { return nomenclatureItemData.Count(); }
        }

        private IModelTemplate ConvertToModel(INomenclatureItemData nomenclatureItemDatum)
        {
            var result = new ModelNomenclatureItem();
            var nomenclature = nomenclatureItemDatum.Product;

            // Scalar product fields are written into the NomenclatureItem object the new model
            // already holds, not into a new instance.
            var nomenclatureItem = result.NomenclatureItem;
            nomenclatureItem.Product = ConverterToEntity.ToModelProduct(nomenclature);
            nomenclatureItem.CookWithMainDish = nomenclature.CookWithMainDish;
            nomenclatureItem.CanSetOpenPrice = nomenclature.CanSetOpenPrice;
            // Items without a parent group get an empty group name rather than null.
            nomenclatureItem.ProductGroupName = nomenclature.Parent == null ? string.Empty : nomenclature.Parent.Name.Local;
            // Each amount is scaled by 10 and by UnitWeightMultiplier; for example, a FatAmount of
            // 2.5 with a multiplier of 1 gives 25.
            nomenclatureItem.FatAmountFull = nomenclature.FatAmount.GetValueOrFakeDefault()*10*nomenclature.UnitWeightMultiplier;
            nomenclatureItem.FiberAmountFull = nomenclature.FiberAmount.GetValueOrFakeDefault() * 10 * nomenclature.UnitWeightMultiplier;
            nomenclatureItem.CarbohydrateAmountFull = nomenclature.CarbohydrateAmount.GetValueOrFakeDefault() * 10 * nomenclature.UnitWeightMultiplier;
            nomenclatureItem.EnergyAmountFull =  nomenclature.EnergyAmount.GetValueOrFakeDefault() * 10 * nomenclature.UnitWeightMultiplier;

            var modifiers = nomenclature.NotNullableModifiers;
            foreach (var modifier in modifiers)
            {
                var modelModifier = ConverterToEntity.ToModelModifier(modifier);
                result.Modifiers.Add(modelModifier);
            }

            // Containers, supplier infos and food value records are enumerated directly, so they
            // must be non-null collections; only the barcodes are checked for null.
            var containers = nomenclature.Containers;
            foreach (var container in containers)
            {
                var model = ConverterToEntity.ToModelContainer(container);
                result.Containers.Add(model);
            }

            var barcodes = nomenclature.Barcodes;
            // A null barcode collection is skipped and adds no barcodes.
            if (barcodes != null)
                foreach (var barcode in barcodes.Values)
                {
                    var model = ConverterToEntity.ToModelBarcodeContainer(barcode);
                    result.Barcodes.Add(model);
                }

            var supplierInfos = nomenclatureItemDatum.SupplierInfos;
            foreach (var info in supplierInfos)
            {
                result.SupplierInfos.Add(new ModelNomenclatureItemSupplierInfo
                {
                    Product = ConverterToEntity.ToModelProduct(info.Product),
                    Supplier = ConverterToEntity.ToModelUser(info.Supplier),
                    Price = info.Price,
                    Container = ConverterToEntity.ToModelContainer(info.Container),
                });
            }
            
            var foodValueRecords = nomenclatureItemDatum.FoodValueRecords;
            foreach (var foodValue in foodValueRecords)
            {
                result.FoodValues.Add(new ModelNomenclatureItemFoodValue
                {
                    Product = ConverterToEntity.ToModelProduct(foodValue.Product),
                    Amount = foodValue.Amount,
                    Fat = foodValue.Fat,
                    Fiber = foodValue.Fiber,
                    Calories = foodValue.Calories,
                    Carbonhidrates = foodValue.Carbonhidrates,
                    FatOut = foodValue.FatOut,
                    FiberOut = foodValue.FiberOut,
                    CarbonhidratesOut = foodValue.CarbonhidratesOut,
                    CaloriesOut = foodValue.CaloriesOut,
                });
            }
            
            return result;
        }

        public List<IModelTemplate> ConvertToModels()
        {
            // Select keeps the input order, so the models line up with the data sequence.
            return nomenclatureItemData.Select(ConvertToModel).ToList();
        }
    }
}
