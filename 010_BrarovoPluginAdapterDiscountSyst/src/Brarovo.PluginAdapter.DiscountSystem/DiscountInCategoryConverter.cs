using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.Plugin.DiscountSystem;

namespace Brarovo.PluginAdapter.DiscountSystem
{
    public class DiscountInCategoryConverter
    {
        ///<summary>
        /// Фиксирует в объекте Data-слоя информацию о скидке по категориям, содержащуюся в таком же объекте BackPlugin-слоя.
        ///</summary>
        ///<param name="discountCardType"> Объект Data-слоя, данные которого необходимо зафиксировать. </param>
        ///<param name="discountCardTypeNative"> Объект BackPlugin-слоя, данные которого используются для записи. </param>
        ///<remarks> Имя данного метода построено по принципу имён методов расширений для ValueTypes: Было*То</remarks>
        public static void DiscountInCategoryDataFromNative(DiscountCardType discountCardType, DiscountCardTypeNative discountCardTypeNative)
        {
            discountCardType.CategoryToPercent.Clear();
            if (discountCardTypeNative.DiscountInCategory != null)
            {
                foreach (var percentDiscountInCategory in discountCardTypeNative.DiscountInCategory)
                {
                    var productCategory = EntityManager.INSTANCE.Get(percentDiscountInCategory.Id) as ProductCategory;
                    if (percentDiscountInCategory.HasValue && productCategory != null)
                        discountCardType.CategoryToPercent.Add(productCategory, percentDiscountInCategory.GetDiscount());
                }
            }
        }


        ///<summary>
        /// Возвращает по Data-объекту Product type данных для соответствующего BackPlugin-объекта.
        ///</summary>
        ///<param name="discountCardType"> Объект Data-слоя, данные которого необходимо использовать. </param>
        ///<remarks> Имя данного метода построено по принципу имён методов расширений для ValueTypes: Было*То</remarks>
        ///<returns> Объект BackPlugin-слоя, содержащий данные Data-объекта. </returns>
        public static IList<PercentDiscountInCategory> DiscountInCategoryDataToNative(DiscountCardType discountCardType)
        {
            var result = new List<PercentDiscountInCategory>();
            ReadOnlyCollection<ProductCategory> productCategories = EntityManager.INSTANCE.GetAllNotDeleted<ProductCategory>();
            var currentKeyValuePair = default(PercentDiscountInCategory);

            foreach (var productCategory in productCategories)
            {
                currentKeyValuePair = new PercentDiscountInCategory(productCategory.Id, productCategory.NameLocal);
                result.Add(currentKeyValuePair);

                if (discountCardType != null)
                {
                    foreach (ProductCategory category in discountCardType.CategoryToPercent.Keys)
                    {
                        if (category.Equals(productCategory))
                            currentKeyValuePair.SetDiscount(discountCardType.CategoryToPercent[category]);
                    }
                }
            }

            return result;
        }
    }
}
