using System;

namespace Brarovo.Common.Services.DeliveryServices
{
    /// <summary>
    /// Расчёт времени начала приготовления заказа на доставку
    /// </summary>
    public static class StartTimeCalulationService
    {
        /// <summary>
        /// Время доставки минус время приготовления и время в пути (при самовывозе - без него),
        /// но не раньше создания заказа
        /// </summary>
        public static DateTime GetCookingStartTime(StartTimeCalculationRequest request)
        {
            var settings = request.DeliveryTerminalSettings;
            var cookingMinutes = settings == null ? 0 : settings.CookingTimeInMinutes;
#pragma warning disable 618
            var deliveryMinutes = request.IsSelfService ? 0 : request.DeliveryDurationInMinutes ?? (settings == null ? 0 : settings.DeliveryDurationInMinutes);
#pragma warning restore 618
            var start = request.DeliveryDate.AddMinutes(-(cookingMinutes + deliveryMinutes));
            return start < request.CreatedTime ? request.CreatedTime : start;
        }
    }
}
