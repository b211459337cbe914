/*
 * Turns a six-field cron string into a CronExpression labelled with a schedule kind, and can write
 * it back as text. ParseExpression splits the string on spaces and turns each field into a
 * CronToken through ParseToken. The first two fields must be single zeros and the fifth must be
 * "*". The hour, day-of-month and day-of-week tokens are then range-checked in place, and fixed
 * patterns are tried in order. Any failed step gives an Unknown expression. A CronToken holds one
 * of three forms: a single value, a start value with an increment, or a list. Its accessors throw
 * when read for the wrong form.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Brarovo.Common;

namespace Brarovo.UI.Cron
{
    /// <summary>
    /// Holds a schedule kind and three tokens. The parameterless constructor leaves the type
    /// Unknown and all three tokens null.
    /// </summary>
    public class CronExpression
    {
        public CronExpression(CronExpressionType expressionType, CronToken hourToken, CronToken dayOfMonthToken, CronToken dayOfWeekToken)
        {
            ExpressionType = expressionType;
            HourToken = hourToken;
            DayOfMonthToken = dayOfMonthToken;
            DayOfWeekToken = dayOfWeekToken;
        }

        public CronExpression()
        {
            ExpressionType = CronExpressionType.Unknown;
        }

        public CronExpressionType ExpressionType { get; private set; }
        public CronToken HourToken { get; private set; }
        public CronToken DayOfMonthToken { get; private set; }
        public CronToken DayOfWeekToken { get; private set; }

        public override string ToString()
        {
            // The first two fields are written as zeros and the month field as "*", the same
            // values ParseExpression demands. For example, Weekly with hour 9, day-of-month "?"
            // and day-of-week list {2,4} gives "0 0 9 ? * 2,4".
            return $"0 0 {HourToken} {DayOfMonthToken} {"*"} {DayOfWeekToken}";
        }
    }

    public static class CronExpressionParser
    {
        /// <summary>
        /// Any exception thrown while parsing yields an Unknown token, so a bad field never aborts
        /// ParseExpression.
        /// </summary>
        public static CronToken ParseToken(string tokenString)
        {
            try
            {
                return ParseTokenUnsafe(tokenString);
            }
            catch (Exception)
            {
                return new CronToken();
            }
        }

        public static CronExpression ParseExpression(string cronExpression)
        {
            // Splitting on a single space means doubled spaces produce empty parts, which parse as
            // Unknown. Parts past the sixth are ignored.
            var expressionParts = cronExpression.Split(' ').ToArray();

            if (expressionParts.Length < 6)
                return new CronExpression();

            var minToken = ParseToken(expressionParts[0]);
            if (!ValidateSingleValueToken(minToken, token => token.IntValue == 0))
                return new CronExpression();

            var secToken = ParseToken(expressionParts[1]);
            if (!ValidateSingleValueToken(secToken, token => token.IntValue == 0))
                return new CronExpression();

            var monthsToken = ParseToken(expressionParts[4]);
            if (!ValidateSingleValueToken(monthsToken, token => token.Value == "*"))
                return new CronExpression();

            // ValidateRange changes the token itself and returns the same instance. An
            // out-of-range token becomes Unknown, so none of the patterns below can accept it.
            var hourToken = ParseToken(expressionParts[2])
                .ValidateRange(0, 23);
            var dayOfMonthToken = ParseToken(expressionParts[3])
                .ValidateRange(1, 31);
            // After this, the patterns below are tried in order and the first match wins. For
            // example, "0 0 9 1/2 * ?" fails Monthly and Weekly because day-of-month is an
            // increment. It then matches DailySingleTime because the start day is 1.
            var dayOfWeekToken = ParseToken(expressionParts[5])
                .ValidateRange(1, 7);

            // Ежемесячный запуск
            if (ValidateSingleValueToken(hourToken, token => token.SingleValueIsInt) &&
                ValidateSingleValueToken(dayOfMonthToken, token => token.SingleValueIsInt) &&
                ValidateSingleValueToken(dayOfWeekToken, token => token.SingleValueIsAny))
                return new CronExpression(CronExpressionType.Monthly, hourToken, dayOfMonthToken, dayOfWeekToken);

            // Еженедельный запуск
            if (ValidateSingleValueToken(hourToken, token => token.SingleValueIsInt) &&
                ValidateSingleValueToken(dayOfMonthToken, token => token.SingleValueIsAny) &&
                (dayOfWeekToken.IsList || ValidateSingleValueToken(dayOfWeekToken, token => token.SingleValueIsInt)))
                return new CronExpression(CronExpressionType.Weekly, hourToken, dayOfMonthToken, dayOfWeekToken);

            // Ежедневный запуск с одного раза
            if (ValidateSingleValueToken(hourToken, token => token.SingleValueIsInt) &&
                dayOfMonthToken.IsSingleAndIncrement && dayOfMonthToken.IntValue == 1 &&
                ValidateSingleValueToken(dayOfWeekToken, token => token.SingleValueIsAny))
                return new CronExpression(CronExpressionType.DailySingleTime, hourToken, dayOfMonthToken, dayOfWeekToken);

            // Ежедневный запуск со стартовым временем и инкрементом
            if (hourToken.IsSingleAndIncrement &&
                ValidateSingleValueToken(dayOfMonthToken, token => token.SingleValueIsAll) &&
                ValidateSingleValueToken(dayOfWeekToken, token => token.SingleValueIsAny))
                return new CronExpression(CronExpressionType.DailyStartTimeAndInc, hourToken, dayOfMonthToken, dayOfWeekToken);

            // Ежедневный запуск по списку
            if ((hourToken.IsList || ValidateSingleValueToken(hourToken, token => token.SingleValueIsInt)) &&
                ValidateSingleValueToken(dayOfMonthToken, token => token.SingleValueIsAll) &&
                ValidateSingleValueToken(dayOfWeekToken, token => token.SingleValueIsAny))
                return new CronExpression(CronExpressionType.DailyTimeList, hourToken, dayOfMonthToken, dayOfWeekToken);

            // Выражение не распознано
            return new CronExpression();
        }

        /// <summary>
        /// Three regexes are tried in turn: value/increment, comma list, then a single number or a
        /// lone wildcard. Each number may have one or two digits. Text matching none of them gives
        /// an Unknown token.
        /// </summary>
        private static CronToken ParseTokenUnsafe(string tokenString)
        {
            // n/n
            var regex = new Regex(@"^\d{1,2}\/\d{1,2}$");
            if (regex.IsMatch(tokenString))
            {
                // For example, "8/2" gives start value 8 and increment 2.
                var values = tokenString.Split('/').Select(int.Parse).ToArray();
                var value = values[0];
                var increment = values[1];
                return new CronToken(value, increment);
            }

            // n,n,...,n
            regex = new Regex(@"^(\d{1,2}\,)+\d{1,2}$");
            if (regex.IsMatch(tokenString))
            {
                // For example, "5,1,5" becomes {1,5}, because duplicates are dropped and the
                // values sorted ascending.
                var valueList = tokenString.Split(',')
                    .Select(int.Parse)
                    .Distinct()
                    .OrderBy(i => i)
                    .ToArray();

                return new CronToken(valueList);
            }

            // n | *
            regex = new Regex(@"^\d{1,2}$|^[\?\*]$");
            // The raw string is stored as it is, so "07" stays "07" when written back by ToString.
            if (regex.IsMatch(tokenString))
            {
                return new CronToken(tokenString);
            }

            return new CronToken();
        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so the rule runs only on single tokens. A rule reading
        /// Value or IntValue on a list or Unknown token would otherwise throw
        /// UnavailablePropertyException.
        /// </summary>
        private static bool ValidateSingleValueToken(CronToken token, Predicate<CronToken> validationRule)
        {
            return token.IsSingle && validationRule(token);
        }
    }

    /// <summary>
    /// Each constructor fixes one TokenType and fills only the fields that type uses. Properties
    /// for other types throw rather than return defaults.
    /// </summary>
    public class CronToken
    {
        public const string WildCardAny = "?";
        public const string WildCardAll = "*";
        /// <summary>
        /// Only one group is meaningful at a time: value alone, value with increment, or valueList.
        /// </summary>
        private readonly int increment;
        private int[] valueList;
        private string value;

        public CronToken()
        {
            TokenType = CronTokenType.Unknown;
        }

        public CronToken(string value)
        {
            TokenType = CronTokenType.Single;
            this.value = value;
        }

        public CronToken(int value)
        {
            TokenType = CronTokenType.Single;
            this.value = value.ToString();
        }

        public CronToken(int value, int increment)
        {
            TokenType = CronTokenType.SingleAndIncrement;
            this.value = value.ToString();
            this.increment = increment;
        }

        public CronToken(int[] valueList)
        {
            TokenType = CronTokenType.List;
            this.valueList = valueList;
        }

        public CronTokenType TokenType { get; private set; }

        /// <summary>
        /// For the increment form, this is the start value.
        /// </summary>
        public string Value
        {
            get
            {
                if (!IsSingle && !IsSingleAndIncrement)
                    throw new UnavailablePropertyException();
                return value;
            }
        }

        public int IntValue
        {
            get
            {
                if (!IsSingle && !IsSingleAndIncrement)
                    throw new UnavailablePropertyException();
                // The stored text is parsed on every read. For "*" or "?", int.Parse throws
                // FormatException.
                return int.Parse(Value);
            }
        }

        public int Increment
        {
            get
            {
                if (!IsSingleAndIncrement)
                    throw new UnavailablePropertyException();
                return increment;
            }
        }

        public int[] ValueList
        {
            get
            {
                if (!IsList)
                    throw new UnavailablePropertyException();
                return valueList;
            }
        }

        public bool SingleValueIsAny
        {
            get { return IsSingle && Value == WildCardAny; }
        }

        public bool SingleValueIsAll
        {
            get { return IsSingle && Value == WildCardAll; }
        }

        /// <summary>
        /// For tokens produced by ParseTokenUnsafe, the only remaining case is one or two digits.
        /// </summary>
        public bool SingleValueIsInt
        {
            get { return IsSingle && !SingleValueIsAll && !SingleValueIsAny; }
        }

        public bool IsSingle
        {
            get { return TokenType == CronTokenType.Single; }
        }

        public bool IsSingleAndIncrement
        {
            get { return TokenType == CronTokenType.SingleAndIncrement; }
        }

        public bool IsList
        {
            get { return TokenType == CronTokenType.List; }
        }

        /// <summary>
        /// An Unknown token throws here, so CronExpression.ToString also throws if any of its
        /// tokens is Unknown.
        /// </summary>
        public override string ToString()
        {
            switch (TokenType)
            {
                case CronTokenType.Single:
                    return Value;
                case CronTokenType.SingleAndIncrement:
                    return $"{Value}/{Increment}";
                case CronTokenType.List:
                    return string.Join(",", ValueList);
                default:
                    throw new ArgumentOutOfRangeException($"Unsupported TokenType: {TokenType}");
            }
        }

        /// <summary>
        /// The check mutates this token and returns it, so it can follow ParseToken in one
        /// expression. Unknown tokens pass through unchanged.
        /// </summary>
        public CronToken ValidateRange(int rangeLow, int rangeHigh)
        {
            switch (TokenType)
            {
                case CronTokenType.Single:
                    // Wildcards are never range-checked.
                    if (SingleValueIsAll || SingleValueIsAny)
                        break;
                    if (IntValue < rangeLow || IntValue > rangeHigh)
                        TokenType = CronTokenType.Unknown;
                    break;
                case CronTokenType.SingleAndIncrement:
                    // Both the start value and the increment must fall in the range. For hours
                    // 0–23, "8/2" passes and "8/30" becomes Unknown. For day-of-month 1–31, "0/5"
                    // fails because 0 is below 1.
                    if (IntValue < rangeLow || IntValue > rangeHigh ||
                        Increment < rangeLow || Increment > rangeHigh)
                        TokenType = CronTokenType.Unknown;
                    break;
                case CronTokenType.List:
                    // Math.Max keeps the count non-negative when rangeHigh is below rangeLow,
                    // because Enumerable.Range rejects a negative count. Intersect keeps the
                    // range's order, so the result stays ascending and distinct. For example,
                    // "0,6,9" checked against 1–7 becomes {6}.
                    var filteredList = Enumerable.Range(rangeLow, Math.Max(0, rangeHigh - rangeLow + 1))
                        .Intersect(ValueList)
                        .ToArray();

                    // A list with no values left in range becomes Unknown instead of an empty
                    // list.
                    if (!filteredList.Any())
                    {
                        TokenType = CronTokenType.Unknown;
                        break;
                    }

                    valueList = filteredList;
                    break;
                case CronTokenType.Unknown:
                    break;
                default:
                    throw new NotSupportedException($"Unsupported TokenType: {TokenType}");
            }

            return this;
        }

        /// <summary>
        /// Thrown by the accessors when they are read for a TokenType that does not carry that
        /// data.
        /// </summary>
        private sealed class UnavailablePropertyException : Exception
        {
            public UnavailablePropertyException()
                : base("Property is unavailable for current TokenType")
            {
            }
        }
    }
}
