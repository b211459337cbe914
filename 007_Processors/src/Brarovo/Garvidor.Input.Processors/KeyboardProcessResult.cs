namespace Brarovo.Input.Processors
{
    /// <summary>
    /// Что делать с клавиатурным сообщением после разбора
    /// </summary>
    public enum KeyboardProcessResult
    {
        /// <summary>Начало карты: запустить таймер считывания, сообщение поглощено</summary>
        START_TIMER,

        /// <summary>Сообщение поглощено</summary>
        MESSAGE_HANDLED,

        /// <summary>Сообщение не относится к карте и идёт дальше</summary>
        MESSAGE_NOT_HANDLED,

        /// <summary>Не карта: вернуть накопленные сообщения, текущее идёт дальше</summary>
        RESEND_BUFFER,

        /// <summary>Не карта: вернуть накопленные сообщения, текущее поглощено</summary>
        RESEND_BUFFER_HANDLED,

        /// <summary>Не карта: вернуть накопленные сообщения и отправить текущее заново</summary>
        RESEND_BUFFER_REPOST,

        /// <summary>Карта считана</summary>
        CARD_RECEIVED
    }
}
