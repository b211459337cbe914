using System.Text;
using System.Text.RegularExpressions;

namespace Brarovo.Common.DiscountCards
{
    /// <summary>
    /// Номера дисконтных карт и их шаблоны. Номер карты - данные её дорожки: цифры, шестнадцатеричные буквы
    /// и разделитель полей дорожки "=" (обычный символ номера). Шаблон задаёт группу карт: "*" - любое число
    /// любых символов, "?" - ровно один символ. Буквы сравниваются без учёта регистра.
    /// </summary>
    public static class DiscountCardSearcher
    {
        /// <summary>
        /// Номер задаёт группу карт (шаблон с символами * или ?)
        /// </summary>
        public static bool IsCardGroup(string cardNumber)
        {
            return cardNumber != null && cardNumber.IndexOfAny(new[] { '*', '?' }) >= 0;
        }

        /// <summary>
        /// Номер карты number подходит под шаблон template (номер без * и ? подходит только сам под себя)
        /// </summary>
        public static bool IsMatch(string template, string number)
        {
            if (template == null || number == null)
            {
                return false;
            }
            var pattern = new StringBuilder("^");
            foreach (var c in template)
            {
                pattern.Append(c == '*' ? ".*" : c == '?' ? "." : Regex.Escape(c.ToString()));
            }
            pattern.Append('$');
            return Regex.IsMatch(number, pattern.ToString(), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant | RegexOptions.Singleline);
        }
    }
}
