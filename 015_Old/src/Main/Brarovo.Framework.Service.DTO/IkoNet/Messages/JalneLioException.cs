using System;
using JetBrains.Annotations;

namespace jalneLio.Service.Contracts.Front.Exceptions
{
    public class JalneLioException : BusinessProcessException
	{
        /// <summary>
        /// Детальная информация ифта
        /// </summary>
        [CanBeNull]
        [Obsolete("Для обратной совместимости с версиями ниже 3.3.3. НЕ ИСПОЛЬЗОВАТЬ НИГДЕ!")]
        public JalneLioDetailedFaultInfo DetailedInfo { get; set; }

        /// <summary>
        /// Причина ифта
        /// </summary>
        public JalneLioFaultReason? FaultReason { get; set; }
		
        /// <summary>
        /// Пользовательское сообщение для показа.
        /// </summary>
        /// <example>Сообщение будет добавлено ввиде строки без разбивки пользователям приложениий - inapp.</example>
        [CanBeNull]
        public string CustomMessage { get; set; }
        
		public JalneLioException()
		{
		}

		public JalneLioException( String message, JalneLioFaultReason faultReason )
			: base( message )
		{
			FaultReason = faultReason;
		}

	    public JalneLioException( String message, Exception innerException )
			: base( message, innerException )
		{
		}

        public JalneLioException( String message )
            : base( message )
        {
        }
    }
}
