/*
 * Converts menu report records into print models, one ModelMenuReport for each record list and
 * properties pair. Report properties take the date, price category, department and schedule names.
 * Each record becomes an item that carries price data and product attributes. The item's output
 * text comes from productsOutcomes, and its group comes from GetGroup.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Brarovo.Common.Models;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Entity;
using Brarovo.UI.PrintTemplates.Models.Reports.MenuReport;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    public class MenuReportDataProvider : TemplateDataProvider<IMenuReportRecord, IMenuReportProperties>
    {
        /// <summary>
        /// Keyed by product; products with no entry get an empty output string.
        /// </summary>
        [NotNull] private readonly IDictionary<Product, string> productsOutcomes;

        /// <summary>
        /// Builds an empty provider; it gets an empty outcome dictionary so the field is never
        /// null.
        /// </summary>
        public MenuReportDataProvider() : this(null, null, new Dictionary<Product, string>())
        {
        }

        public MenuReportDataProvider(List<IMenuReportRecord> items, IMenuReportProperties properties, [NotNull] IDictionary<Product, string> productsOutcomes)
            : base(items, properties)
        {
            this.productsOutcomes = productsOutcomes;
        }

        public override List<IModelTemplate> ConvertToModels()
        {
            var modelItems = new List<IModelTemplate>();
            foreach (var container in Containers)
            {
                var model = new ModelMenuReport();
                var dict = container.Key;
                var prop = container.Value;
                model.Properties.Date = prop.Date;
                model.Properties.PriceCategory = ConverterToEntity.ToModelClientPriceCategory(prop.UserSelectedPriceCategory);
                model.Properties.Department = ConverterToEntity.ToModelDepartment(prop.SelectedDepartment);                
                model.Properties.Schedules = prop.ScheduleNames;

                foreach (var reportElement in dict)
                {
                    var product = reportElement.ProductSizeKey.Product;
                    var resultItem = new ModelMenuReportItem
                    {
                        Product = ConverterToEntity.ToModelProduct(product),                        
                        ScheduleName = reportElement.ScheduleName,
                        SchedulePeriods = reportElement.SchedulePeriods,
                        Price = reportElement.Price,                        
                        NextPrice = reportElement.NextPriceDate != null ? reportElement.NextPrice : 0,
                        NextPriceDate = reportElement.NextPriceDate != null ? reportElement.NextPriceDate.Value : DateTime.MaxValue,
                        DocumentNumber = reportElement.DocumentNumber,
                        ProductOut = productsOutcomes.GetOrDefault(product, string.Empty),
                        Group = GetGroup(product),
                        Type = ConverterToEntity.ToModelProductType(product.Type),
                        AccountingCategory = ConverterToEntity.ToModelAccountingCategory(product.AccountingCategory),
                        PlaceType = ConverterToEntity.ToModelCookingPlaceType(product.PlaceType),
                        MainUnit = ConverterToEntity.ToModelMeasureUnit(product.MainUnit),
                        Category = ConverterToEntity.ToModelProductCategory(product.Category),                        
                        TaxCategory = ConverterToEntity.ToModelTaxCategory(product.TaxCategory),
                        ProductTypeForCooking = ConverterToEntity.ToModelProductTypeForCooking(product.ProductTypeForCooking),
                        CookingType = ConverterToEntity.ToModelCookingType(product.CookingType),
                        SourceNature = ConverterToEntity.ToModelSourceNature(product.SourceNature)
                    };
                    model.Items.Add(resultItem);
                }
                modelItems.Add(model);
            }
            return modelItems;
        }

        /// <summary>
        /// Walks up from the product's parent to the first group whose IncludeInReportExt is true.
        /// If group A (flag false) sits under group B (flag true), the product is reported under B.
        /// The result is null if no group up the chain qualifies.
        /// </summary>
        private ModelProductGroup GetGroup(Product product)
        {
            var group = product.Parent;
            while (group != null && !group.IncludeInReportExt)
            {
                group = group.Parent;
            }

            if (group != null)
            {
                return ConverterToEntity.ToModelProductGroup(group);
            }
            return null;
        }
    }
}
