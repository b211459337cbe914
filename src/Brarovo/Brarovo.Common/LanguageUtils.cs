using System;

namespace Brarovo.Common
{
    /// <summary>
    /// Склонение слов по правилам русского языка
    /// </summary>
    public static class LanguageUtils
    {
        /// <summary>
        /// Форма слова для числа count. wordForms - три формы через запятую: для 1, для 2-4 и для 5
        /// (например, "день,дня,дней"); 11-14 берут третью форму.
        /// </summary>
        public static string SelectWordFormAccordingToCount(int count, string wordForms)
        {
            var forms = wordForms.Split(',');
            var n = Math.Abs(count) % 100;
            if (n >= 11 && n <= 14)
            {
                return forms[2].Trim();
            }
            switch (n % 10)
            {
                case 1:
                    return forms[0].Trim();
                case 2:
                case 3:
                case 4:
                    return forms[1].Trim();
                default:
                    return forms[2].Trim();
            }
        }
    }
}
