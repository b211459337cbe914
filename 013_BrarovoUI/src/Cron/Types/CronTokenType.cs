namespace Brarovo.UI.Cron
{
    /// <summary>
    ///     Tokens types
    /// </summary>
    public enum CronTokenType
    {
        /// <summary>
        ///     Not defined
        /// </summary>
        Unknown = 0,

        /// <summary>
        ///     Just one value
        /// </summary>
        Single,

        /// <summary>
        ///     Single value with increment (*/12 or 12/6)
        /// </summary>
        SingleAndIncrement,

        /// <summary>
        ///     List of values (12,11,20 or 4-7)
        /// </summary>
        List
    }
}
