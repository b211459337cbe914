/*
 * Spells a sum in Russian, with rubles in words and kopecks as two digits. Format walks
 * three-digit groups from trillions down to units. AddTriple writes each group's hundreds, tens
 * and units in the group's gender, and Form picks the noun form that matches the number. Empty
 * words from the tables are dropped before joining.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Brarovo.Framework.Common.Currency
{
    /// <summary>
    /// Сумма в рублях прописью (по-русски), копейки цифрами
    /// </summary>
    internal static class MoneyInWords
    {
        private static readonly string[] UnitsMale = { "", "один", "два", "три", "четыре", "пять", "шесть", "семь", "восемь", "девять" };

        private static readonly string[] UnitsFemale = { "", "одна", "две", "три", "четыре", "пять", "шесть", "семь", "восемь", "девять" };

        private static readonly string[] Teens =
        {
            "десять", "одиннадцать", "двенадцать", "тринадцать", "четырнадцать", "пятнадцать", "шестнадцать", "семнадцать",
            "восемнадцать", "девятнадцать"
        };

        private static readonly string[] Tens = { "", "", "двадцать", "тридцать", "сорок", "пятьдесят", "шестьдесят", "семьдесят", "восемьдесят", "девяносто" };

        private static readonly string[] Hundreds = { "", "сто", "двести", "триста", "четыреста", "пятьсот", "шестьсот", "семьсот", "восемьсот", "девятьсот" };

        /// <summary>Разряды по три цифры: род и формы для 1, 2-4, 5 и более (разряд 0 - рубли)</summary>
        private static readonly string[][] Groups =
        {
            new[] { "m", "рубль", "рубля", "рублей" },
            new[] { "f", "тысяча", "тысячи", "тысяч" },
            new[] { "m", "миллион", "миллиона", "миллионов" },
            new[] { "m", "миллиард", "миллиарда", "миллиардов" },
            new[] { "m", "триллион", "триллиона", "триллионов" }
        };

        public static string Format(decimal sum)
        {
            var negative = sum < 0;
            sum = Math.Abs(sum);
            var rubles = decimal.Truncate(sum);
            // The fractional part is truncated, not rounded: 10.567 gives 56 kopecks.
            var kopecks = (int)((sum - rubles) * 100);
            var words = new List<string>();
            for (var group = Groups.Length - 1; group >= 0; group--)
            {
                var power = (decimal)Math.Pow(1000, group);
                var value = (int)(decimal.Truncate(rubles / power) % 1000);
                // Empty upper groups are skipped, but the units group is always written so the
                // ruble noun appears even for zero rubles, as in "Ноль рублей 00 копеек".
                if (value == 0 && group > 0)
                {
                    continue;
                }
                // For 1234, group 1 gives value 1 in the female gender, so "одна тысяча". Group 0
                // gives 234, "двести тридцать четыре", and Form picks "рубля".
                AddTriple(words, value, Groups[group][0] == "f");
                words.Add(Form(value, Groups[group]));
            }
            if (rubles == 0)
            {
                words.Insert(0, "ноль");
            }
            if (negative)
            {
                words.Insert(0, "минус");
            }
            var text = string.Join(" ", words.FindAll(w => w.Length > 0));
            // Capitalizes the first word with Russian casing before appending the kopecks, for
            // example "56 копеек".
            return char.ToUpper(text[0], CultureInfo.GetCultureInfo("ru-RU")) + text.Substring(1)
                   + string.Format(CultureInfo.InvariantCulture, " {0:00} {1}", kopecks, Form(kopecks, new[] { "f", "копейка", "копейки", "копеек" }));
        }

        private static void AddTriple(List<string> words, int value, bool female)
        {
            words.Add(Hundreds[value / 100]);
            var rest = value % 100;
            // Ten to nineteen have their own words and no separate unit, so 15 yields the single
            // word "пятнадцать".
            if (rest >= 10 && rest < 20)
            {
                words.Add(Teens[rest - 10]);
                return;
            }
            words.Add(Tens[rest / 10]);
            words.Add((female ? UnitsFemale : UnitsMale)[rest % 10]);
        }

        private static string Form(int value, string[] forms)
        {
            var rest = value % 100;
            // forms[0] is the gender marker, so only indexes 1 to 3 are returned. Eleven to
            // fourteen take the plural genitive even though they end in 1 to 4: 11 gives "рублей",
            // 21 gives "рубль" and 22 gives "рубля".
            if (rest >= 11 && rest <= 14)
            {
                return forms[3];
            }
            switch (rest % 10)
            {
                case 1:
                    return forms[1];
                case 2:
                case 3:
                case 4:
                    return forms[2];
                default:
                    return forms[3];
            }
        }
    }
}
