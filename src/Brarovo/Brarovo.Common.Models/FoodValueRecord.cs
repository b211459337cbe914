using System;
using Brarovo.Data;

namespace Brarovo.Common.Models
{
    /// <summary>
    /// Пищевая ценность ингредиента: на 100 г и на выход
    /// </summary>
    public class FoodValueRecord
    {
        /// <summary>Ингредиент</summary>
        public Product Product { get; set; }

        /// <summary>Количество</summary>
        public decimal Amount { get; set; }

        /// <summary>Жиры</summary>
        public decimal Fat { get; set; }

        /// <summary>Белки</summary>
        public decimal Fiber { get; set; }

        /// <summary>Калорийность</summary>
        public decimal Calories { get; set; }

        /// <summary>Углеводы</summary>
        public decimal Carbonhidrates { get; set; }

        /// <summary>Жиры на выход</summary>
        public decimal FatOut { get; set; }

        /// <summary>Белки на выход</summary>
        public decimal FiberOut { get; set; }

        /// <summary>Углеводы на выход</summary>
        public decimal CarbonhidratesOut { get; set; }

        /// <summary>Калорийность на выход</summary>
        public decimal CaloriesOut { get; set; }
    }
}
