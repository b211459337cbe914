using System;
using CardServiceIdType = jalneLio.Service.Contracts.Front.Data.JalneLioExternalIdType;

namespace Brarovo.Data
{
    /// <summary>
    /// Перевод типа идентификатора гостя jalneLio из модели продукта в контракт сервиса карт (015).
    /// Значения двух перечислений идут в разном порядке (ID и BARCODE переставлены), поэтому перевод идет по имени.
    /// </summary>
    public static class JalneLioExternalIdTypeExtensions
    {
        /// <summary>
        /// Тот же тип идентификатора в контракте сервиса карт (MAGNET_CARD → MagnetCard)
        /// </summary>
        public static CardServiceIdType ToCardServiceIdType(this JalneLioExternalIdType type)
        {
            return (CardServiceIdType)Enum.Parse(typeof(CardServiceIdType), type.ToString().Replace("_", ""), true);
        }
    }
}
