using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Exceptions
{
    /// <summary>
    /// Причина ифта.
    /// </summary>
    [DataContract( Name = "JalneLioFaultReason", Namespace = "Brarovo.Card.Presentation.JalneLio" )]
    public enum JalneLioFaultReason
    {
        /// <summary>
        /// Причина не указана.
        /// </summary>
        [EnumMember] Unknown,

        /// <summary>
        /// Гость не найден по идентификатору.
        /// </summary>
        [EnumMember] GuestNotFound,

        /// <summary>
        /// На счете гостя недостаточно средств.
        /// </summary>
        [EnumMember] NotEnoughBalance
    }
}
