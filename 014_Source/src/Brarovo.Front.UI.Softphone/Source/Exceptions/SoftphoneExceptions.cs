using System;
using Ozeki.Media;

namespace Brarovo.Softphone.Exceptions
{
    /// <summary>
    /// Базовое исключение Softphone
    /// </summary>
    public abstract class SoftphoneException : Exception
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="SoftphoneException"/>.
        /// </summary>
        protected SoftphoneException()
        {
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="SoftphoneException"/> с заданным
        /// сообщением об ошибке.
        /// </summary>
        /// <param name="message">Сообщение, которое описывает ошибку.</param>
        protected SoftphoneException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="SoftphoneException"/> с заданными
        /// внутренним исключением и сообщением об ошибке.
        /// </summary>
        /// <param name="message">Сообщение, которое описывает ошибку.</param>
        /// <param name="inner">Исключение, вызвавшее текущее исключение.</param>
        protected SoftphoneException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    /// <summary>Исключение при подключении на SIP сервер</summary>
    public sealed class ConnectionException : SoftphoneException
    {
        readonly string reason;

        /// <summary>
        /// Создает экземпляр исключения при подключении
        /// </summary>
        public ConnectionException(string reason)
            : base(string.Format("Connection failed: {0}.", reason))
        {
            this.reason = reason;
        }

        /// <summary>Причина отказа</summary>
        public string Reason { get { return reason; } }
    }

    /// <summary>Исключение при работе с медиа-устройством</summary>
    public sealed class MediaException : SoftphoneException
    {
    }

    /// <summary>Ошибка лицензии</summary>
    public sealed class LicenseException : SoftphoneException
    {
        /// <summary>
        /// Создает экземпляр ошибки лицензии
        /// </summary>
        /// <param name="inner">Исключение</param>
        public LicenseException(Exception inner)
            : base(inner.Message, inner)
        {
        }
    }

    /// <summary>Исключение при отсутствии аудиоустройства</summary>
    public sealed class DeviceNotFoundException : SoftphoneException
    {
        private readonly DeviceType deviceType;

        /// <summary>Тип устройства</summary>
        public DeviceType DeviceType { get { return deviceType; } }

        /// <summary>
        /// Создает экземпляр исключения при отсутствии аудиоустройства
        /// </summary>
        /// <param name="message">Описание исключения</param>
        /// <param name="deviceType">Тип устройства</param>
        public DeviceNotFoundException(string message, DeviceType deviceType = DeviceType.Microphone) : base(message)
        {
            this.deviceType = deviceType;
        }

    }
}
