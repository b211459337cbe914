using System;
using System.Collections.Generic;
using System.Linq;

namespace Brarovo.Common.Models
{
    public static class InventoryFormRecordExtensions
    {
        /// <summary>
        /// Стоимость недостач (положительное число); 0, если суммы не показываются (costsVisible() - false)
        /// </summary>
        public static decimal GetShortageSum(this IEnumerable<InventoryFormRecord> records, Func<bool> costsVisible)
        {
            return costsVisible() ? -records.Where(r => r.FullAdditionCount < 0).Sum(r => r.FullAdditionCostPrice.Value.GetValueOrDefault()) : 0m;
        }

        /// <summary>
        /// Стоимость излишков; 0, если суммы не показываются (costsVisible() - false)
        /// </summary>
        public static decimal GetSurplusSum(this IEnumerable<InventoryFormRecord> records, Func<bool> costsVisible)
        {
            return costsVisible() ? records.Where(r => r.FullAdditionCount > 0).Sum(r => r.FullAdditionCostPrice.Value.GetValueOrDefault()) : 0m;
        }
    }
}
