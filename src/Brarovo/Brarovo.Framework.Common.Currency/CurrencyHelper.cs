using System.Globalization;

namespace Brarovo.Framework.Common.Currency
{
    /// <summary>
    /// Валюта в интерфейсе: её название в заголовках колонок и формат денежных сумм (по текущей культуре)
    /// </summary>
    public static class CurrencyHelper
    {
        /// <summary>
        /// Название валюты для интерфейса (подставляется вместо {0} в заголовках)
        /// </summary>
        public static string GuiCurrencyName
        {
            get { return CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol; }
        }

        /// <summary>
        /// Формат денежных сумм в интерфейсе: число с количеством знаков после запятой, принятым для валюты
        /// </summary>
        public static string GetFormat()
        {
            return "n" + CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalDigits.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Денежная сумма, округлённая до копеек (половина - от нуля)
        /// </summary>
        public static decimal MoneyPrecisionMoneyRound(this decimal value)
        {
            return System.Math.Round(value, 2, System.MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Сумма прописью для печатных форм: "Тридцать рублей 00 копеек"
        /// </summary>
        public static string CreateCurrencyStr(decimal sum)
        {
            return MoneyInWords.Format(MoneyPrecisionMoneyRound(sum));
        }
    }
}
