using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Рекламный источник, из которого гость узнал о доставке
    /// </summary>
    [DataClass("MarketingSource")]
    public class MarketingSource : NamedEntity
    {
        protected MarketingSource()
        {
        }

        public MarketingSource(Guid id, string name)
            : base(id, name)
        {
        }
    }
}
