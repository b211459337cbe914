using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Область применения критериев поиска в midaRex.1.
    /// </summary>
    [DataClass("MidaRex1SearchScope")]
    public enum MidaRex1SearchScope
    {
        /// <summary>
        /// Критерий поиска. Телефон (номер по умолчанию у гостя).
        /// </summary>
        PHONE = 0,

        /// <summary>
        /// Критерий поиска. Номер карты (номер по умолчанию у текущей карты).
        /// </summary>
        CARD_NUMBER = 1,

        /// <summary>
        /// Критерий поиска. Трэк текущей магнитной карты.
        /// </summary>
        CARD_TRACK = 2,
        
        /// <summary>
        /// Критерий поиска. Токен для тестовых операций с платежной системой.
        /// </summary>
        PAYMENT_TOKEN = 3
    }
}
