/*
 * Converts goods movement records into print models, one ModelGoodsMoveReport for each record list
 * and properties pair in Containers. Each report gets its date range, category and store list from
 * the properties. Every record becomes an item with product, sale price, main unit and eight
 * movement sections, each converted by ToDataContainer.
 */
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common.Models;
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Reports.GoodsMove;
using DataContainer = Brarovo.UI.PrintTemplates.Models.Reports.GoodsMove.ModelGoodsMoveReportItem.DataContainer;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    public class GoodsMoveReportDataProvider : TemplateDataProvider<GoodsMoveRecord, GoodsMoveReportProperties>
    {

        /// <summary>
        /// Passing nulls means the base adds no pair, so this instance produces no models until
        /// Containers is filled some other way.
        /// </summary>
        public GoodsMoveReportDataProvider() : this(null, null)
        {
        }

        public GoodsMoveReportDataProvider(List<GoodsMoveRecord> items, GoodsMoveReportProperties properties) : base(items, properties)
        {
        }

        public override List<IModelTemplate> ConvertToModels()
        {
            var modelItems = new List<IModelTemplate>();
            foreach (var container in Containers)
            {
                var model = new ModelGoodsMoveReport();
                var dict = container.Key;
                var prop = container.Value;
                model.Properties.DateFrom = prop.DateFrom;
                model.Properties.DateTo = prop.DateTo;
                model.Properties.Category = ConverterToEntity.ToModelProductCategory(prop.Category);
                // prop.Stores is enumerated directly, so it must not be null.
                model.Properties.Stores = prop.Stores.Select(x => ConverterToEntity.ToModelStore(x)).ToList();

                foreach (var dataRecord in dict)
                {
                    var resultItem = new ModelGoodsMoveReportItem()
                    {
                        Product = ConverterToEntity.ToModelProduct(dataRecord.Product),
                        SalePrice = dataRecord.SalePrice,
                        MainUnit = ConverterToEntity.ToModelMeasureUnit(dataRecord.Product.MainUnit),
                        InventoryExcess = ToDataContainer(dataRecord.InventoryExcess),
                        InventoryShortage = ToDataContainer(dataRecord.InventoryShortage),
                        Invoice = ToDataContainer(dataRecord.Invoice),
                        RemainsStart = ToDataContainer(dataRecord.RemainsStart),
                        RemainsEnd = ToDataContainer(dataRecord.RemainsEnd),
                        Sale = ToDataContainer(dataRecord.Sale),
                        Transfer = ToDataContainer(dataRecord.Transfer),
                        Writeoff = ToDataContainer(dataRecord.Writeoff)
                    };
                    model.Items.Add(resultItem);
                }
                modelItems.Add(model);
            }
            return modelItems;
        }

        /// <summary>
        /// A null section stays null, so a report can tell a section that is missing from one that
        /// is all zeros. Inside a section, a null Amount, Nds or Sum becomes 0.
        /// </summary>
        private ModelGoodsMoveReportItem.DataContainer ToDataContainer(GoodsMoveRecord.DataContainer value)
        {
            if (value == null)
            {
                return null;
            }
            var container = new DataContainer
            {
                Amount = value.Amount ?? 0,
                Nds = value.Nds ?? 0,
                Sum = value.Sum ?? 0
            };
            return container;
        }
    }
}
