using System;
using Brarovo.Data;

namespace Brarovo.Common.Services.DeliveryServices
{
    /// <summary>
    /// Данные заказа на доставку для расчёта времени начала приготовления
    /// </summary>
    public class StartTimeCalculationRequest
    {
        /// <summary>Время создания заказа</summary>
        public DateTime CreatedTime { get; set; }

        /// <summary>Время, к которому заказ нужно доставить (выдать)</summary>
        public DateTime DeliveryDate { get; set; }

        /// <summary>Настройки терминала доставки (null - заказ ещё не передан на терминал)</summary>
        public DeliveryTerminalSettings DeliveryTerminalSettings { get; set; }

        /// <summary>Продолжительность доставки заказа, мин (null - по настройкам терминала)</summary>
        public long? DeliveryDurationInMinutes { get; set; }

        /// <summary>Самовывоз: время на доставку не нужно</summary>
        [Obsolete("Deprecated in Java code")]
        public bool IsSelfService { get; set; }
    }
}
