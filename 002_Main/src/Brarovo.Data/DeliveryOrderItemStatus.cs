using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Статус блюда
    /// </summary>
    [DataClass("DeliveryOrderItemStatus")]
    public enum DeliveryOrderItemStatus
    {
        ADDED = 0, // Добавлен
        PRINTED_NOT_COOKING = 1, //Напечатан, но еще не готовится
        COOKING_STARTED = 2, //Приготовление начато
        COOKING_COMPLETED = 3, //Приготовление завершено
        SERVED = 4, // Заказ подан
    }
}
