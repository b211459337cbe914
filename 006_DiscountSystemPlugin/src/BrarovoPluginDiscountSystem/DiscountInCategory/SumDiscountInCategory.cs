/*
 * Records whether the sum discount applies to one category, identified by Id; the parameterless
 * constructor leaves Category null and IsApplied false until properties are set.
 */
using System;

using JetBrains.Annotations;

namespace Brarovo.Plugin.DiscountSystem
{
    public sealed class SumDiscountInCategory
    {
        [UsedImplicitly]
        public SumDiscountInCategory()
        {
        }

        public SumDiscountInCategory(Guid id, String category, Boolean isApplied)
        {
            Id = id;
            Category = category;
            IsApplied = isApplied;
        }

        public Guid Id { get; set; }
        public String Category { get; set; }
        public Boolean IsApplied { get; set; }
    }
}
