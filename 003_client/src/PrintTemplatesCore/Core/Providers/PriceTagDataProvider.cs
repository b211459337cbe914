/*
 * Converts price tag records into ModelPriceTag print models, one per Containers entry. Each model
 * carries the date and the converted legal person from its properties, plus one ModelPriceTagItem
 * per record.
 */
using System.Collections.Generic;
using Brarovo.Common.Models;
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Models;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Reports;
using Brarovo.UI.PrintTemplates.Models.Reports.PriceTag;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    public class PriceTagDataProvider : TemplateDataProvider<IPriceTagRecord, IPriceTagProperties>
    {
        public PriceTagDataProvider()
            : this(null, null)
        {
        }


        public PriceTagDataProvider(List<IPriceTagRecord> items, IPriceTagProperties properties)
            : base(items, properties)
        {
        }


        public override List<IModelTemplate> ConvertToModels()
        {
            var lst = new List<IModelTemplate>();
            // Each key is the record list and each value holds the properties shared by those
            // records.
            foreach (var package in Containers)
            {
                var model = new ModelPriceTag();
                var tagItems = package.Key;
                var property = package.Value;
                model.Properties.Date = property.Date;
                model.Properties.JurPerson = ConverterToEntity.ToModelJurPerson(property.JurPerson);
                model.Properties.Date = property.Date;
                foreach (var tagRecord in tagItems)
                {
                    // A record without a price prints as 0 rather than failing, so a missing price
                    // and a zero price look the same on the tag.
                    var newItem = new ModelPriceTagItem
                    {
                        Product = ConverterToEntity.ToModelProduct(tagRecord.Product),
                        Price = tagRecord.Price.HasValue ? tagRecord.Price.Value : 0
                    };

                    model.Items.Add(newItem);
                }
                lst.Add(model);
            }
            return lst;
        }
    }
}
