using System;

namespace Brarovo.Data
{
    /// <summary>
    /// Сущности сервера с постоянными id, которые знает клиент
    /// </summary>
    public static class PredefinedGuids
    {
        /// <summary>Тип дисконтной карты сети Brarovo.net (служебный: в списках скидок не показывается)</summary>
        public static readonly PredefinedGuid DISCOUNT_CARD_TYPE_BRARATRO_NET = new PredefinedGuid(new Guid("6e4cfb39-1c4b-4d58-9e2b-2f1b0c2d7a10"));
    }
}
