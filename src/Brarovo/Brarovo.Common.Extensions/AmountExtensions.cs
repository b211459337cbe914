using System;

namespace Brarovo.Common.Extensions
{
    public static class AmountExtensions
    {
        /// <summary>Знаков после запятой в количествах на сервере</summary>
        private const int ServerAmountPrecision = 9;

        /// <summary>
        /// Количество, округлённое так, как его хранит сервер
        /// </summary>
        public static decimal RoundAmountAsServer(this decimal amount)
        {
            return Math.Round(amount, ServerAmountPrecision, MidpointRounding.AwayFromZero);
        }
    }
}
