/*
 * Supplies a completion list of non-deleted client price categories from the entity cache, sorted
 * by local name. The list can start with an "all categories" item, which GetValue turns into null
 * so that choosing it clears the category.
 */
using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;
using Brarovo.Framework.Data;

namespace Brarovo.UI.Common.Controls.Completion
{
    /// <summary>
    /// Список ценовых категорий клиентов (неудалённых) из кэша сущностей сервера
    /// </summary>
    public class PriceCategoryModel : CompletionDataModel
    {
        private readonly bool withAllOption;

        private PriceCategoryModel(bool withAllOption)
        {
            this.withAllOption = withAllOption;
        }

        /// <summary>
        /// Список с первым пунктом "все категории": он даёт значение null (категория не выбрана)
        /// </summary>
        public static PriceCategoryModel CreatePriceCategoryModelWithAllOption()
        {
            return new PriceCategoryModel(true);
        }

        public override IList<object> GetItems()
        {
            var items = new List<object>();
            if (withAllOption)
            {
                items.Add(AllOption.Instance);
            }
            // The list is rebuilt from the cache on each call, so it follows cache changes. The
            // "all" item stays first because it is added before the sorted categories.
            items.AddRange(EntityManager.INSTANCE.GetAllNotDeleted<ClientPriceCategory>().OrderBy(category => category.NameLocal));
            return items;
        }

        public override object GetValue(object item)
        {
            // The check is by type rather than by Instance, so any AllOption gives null; every
            // other item passes through as the category itself.
            return item is AllOption ? null : item;
        }

        private sealed class AllOption
        {
            public static readonly AllOption Instance = new AllOption();

            public override string ToString()
            {
                return "(все категории)";
            }
        }
    }
}
