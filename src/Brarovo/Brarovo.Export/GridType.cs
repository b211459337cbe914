namespace Brarovo.Export
{
    /// <summary>
    /// Как показывать и выгружать значение колонки
    /// </summary>
    public enum GridType
    {
        /// <summary>Текст (значение как есть)</summary>
        Text,

        /// <summary>Дата и время с секундами</summary>
        Date,

        /// <summary>Дата и время без секунд</summary>
        DateNoSeconds,

        /// <summary>Дата без времени</summary>
        DateNoTime,

        /// <summary>Сумма, 2 знака</summary>
        Money,

        /// <summary>Количество или точная сумма, 4 знака</summary>
        MoneyAccurate
    }
}
