namespace Brarovo.Data
{
    /// <summary>
    /// Как дисконтная карта даёт скидку: процентом, фиксированной суммой или суммой, которую задаёт кассир
    /// </summary>
    public enum DiscountCardMode
    {
        PERCENT,
        FIXED_SUM,
        FLEXIBLE_SUM
    }
}
