using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Вид обслуживания заказа
    /// </summary>
    [DataClass("OrderServiceType")]
    public enum OrderServiceType
    {
        COMMON = 0, // Обычный заказ в зале
        DELIVERY_BY_COURIER = 1, // Доставка курьером
        DELIVERY_PICKUP = 2, // Самовывоз
    }
}
