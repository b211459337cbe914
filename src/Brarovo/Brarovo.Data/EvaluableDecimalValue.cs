using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Число, которое сервер может ещё не знать: Evaluative - значение вычисляется (например, себестоимость
    /// ещё не рассчитана); Value - известное значение или null
    /// </summary>
    [DataClass("EvaluableDecimalValue")]
    public class EvaluableDecimalValue
    {
        private bool evaluative;

        private decimal? value;

        protected EvaluableDecimalValue()
        {
        }

        public EvaluableDecimalValue(bool evaluative, decimal? value)
        {
            this.evaluative = evaluative;
            this.value = value;
        }

        /// <summary>Значение ещё вычисляется (не окончательное)</summary>
        public bool Evaluative
        {
            get { return evaluative; }
        }

        /// <summary>Значение; null - неизвестно</summary>
        public decimal? Value
        {
            get { return value; }
        }

        /// <summary>Значение или null (в том числе для отсутствующего числа)</summary>
        public static decimal? GetNullableDecimal(EvaluableDecimalValue value)
        {
            return value == null ? null : value.value;
        }

        /// <summary>Произведение на число; признак вычисления сохраняется</summary>
        public EvaluableDecimalValue Multiply(decimal multiplier)
        {
            return new EvaluableDecimalValue(evaluative, value * multiplier);
        }

        /// <summary>Частное от деления на число; признак вычисления сохраняется</summary>
        public EvaluableDecimalValue Divide(decimal divisor)
        {
            return new EvaluableDecimalValue(evaluative, value / divisor);
        }

        public override string ToString()
        {
            return value == null ? "?" : value.ToString() + (evaluative ? "?" : string.Empty);
        }
    }
}
