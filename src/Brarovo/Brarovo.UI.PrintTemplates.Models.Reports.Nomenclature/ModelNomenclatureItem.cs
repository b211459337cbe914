/*
 * Builds the print model for a product card: a header object plus five lists for modifiers,
 * packagings, barcodes, supplier prices and food values. The constructor creates all six objects
 * once and passes each to the base class with a fixed name and element type. Private setters keep
 * the registered instances as the ones the properties expose.
 */
using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Reports.Nomenclature
{
    /// <summary>
    /// Модель печати карточки продукта: продукт (NomenclatureItem), модификаторы, фасовки, штрихкоды,
    /// цены поставщиков и пищевая ценность
    /// </summary>
    public class ModelNomenclatureItem : ModelTemplateBase
    {
        public ModelNomenclatureItem()
            : base(TemplateModelType.NomenclatureItem)
        {
            // Every collection starts empty rather than null, so a product without modifiers or
            // barcodes still yields an empty list.
            NomenclatureItem = new ModelNomenclatureItemInfo();
            Modifiers = new List<ModelNomenclatureItemModifier>();
            Containers = new List<ModelContainer>();
            Barcodes = new List<ModelBarcodeContainer>();
            SupplierInfos = new List<ModelNomenclatureItemSupplierInfo>();
            FoodValues = new List<ModelNomenclatureItemFoodValue>();
            // Registration must follow creation, or the base would receive nulls. Callers fill the
            // header's properties and add to the lists in place instead of replacing them.
            AddBusinessObject("NomenclatureItem", typeof(ModelNomenclatureItemInfo), NomenclatureItem);
            AddBusinessObject("Modifiers", typeof(ModelNomenclatureItemModifier), Modifiers);
            AddBusinessObject("Containers", typeof(ModelContainer), Containers);
            AddBusinessObject("Barcodes", typeof(ModelBarcodeContainer), Barcodes);
            AddBusinessObject("SupplierInfos", typeof(ModelNomenclatureItemSupplierInfo), SupplierInfos);
            AddBusinessObject("FoodValues", typeof(ModelNomenclatureItemFoodValue), FoodValues);
        }

        /// <summary>Продукт</summary>
        public ModelNomenclatureItemInfo NomenclatureItem { get; private set; }

        /// <summary>Модификаторы</summary>
        public IList<ModelNomenclatureItemModifier> Modifiers { get; private set; }

        /// <summary>Фасовки</summary>
        public IList<ModelContainer> Containers { get; private set; }

        /// <summary>Штрихкоды</summary>
        public IList<ModelBarcodeContainer> Barcodes { get; private set; }

        /// <summary>Цены поставщиков</summary>
        public IList<ModelNomenclatureItemSupplierInfo> SupplierInfos { get; private set; }

        /// <summary>Пищевая ценность</summary>
        public IList<ModelNomenclatureItemFoodValue> FoodValues { get; private set; }
    }
}
