using Brarovo.Framework.Common.CardProcessor;

namespace Brarovo.Framework.POS
{
    /// <summary>
    /// Настройки внешнего считывателя магнитных карт POS for .NET
    /// </summary>
    public interface IPOSCardReaderConfig : ICardReaderConfig
    {
        /// <summary>Имя служебного объекта считывателя</summary>
        string ServiceObjectName { get; }
    }
}
