/*
 * Base fault contract carrying a reason and a message; the four Obsolete members stay DataMembers,
 * so they remain in the serialized form while the compiler warns on any code use.
 */
using System;
using System.Runtime.Serialization;
using JetBrains.Annotations;

namespace jalneLio.Service.Contracts.Front.Exceptions
{
    [DataContract( Name = "JalneLioServiceFault", Namespace = "Brarovo.Card.Presentation.JalneLio" )]
    public class JalneLioServiceFault
	{
        /// <summary>
        /// Protected so that derived faults can be created without a message; outside code must use
        /// the message constructor.
        /// </summary>
        protected JalneLioServiceFault()
		{
		}

		/// <summary>
		/// Sets only Message; FaultReason keeps its default until assigned.
		/// </summary>
		public JalneLioServiceFault( string message )
		{
			Message = message;
		}

		/// <summary>
		/// Optional element, so a fault without a reason still deserializes.
		/// </summary>
		[DataMember( IsRequired = false )]
		public JalneLioFaultReason FaultReason { get; set; }

		[DataMember( Name = "Message" )]
		public string Message { get; set; }

        [DataMember(Name = "Service")]
        [Obsolete("Для обратной совместимости с версиями ниже 3.3.3. НЕ ИСПОЛЬЗОВАТЬ НИГДЕ!")]
        public string Service { get; set; }

        [DataMember(Name = "Operation")]
        [Obsolete("Для обратной совместимости с версиями ниже 3.3.3. НЕ ИСПОЛЬЗОВАТЬ НИГДЕ!")]
        public string Operation { get; set; }

        [DataMember(Name = "StackTrace", IsRequired = false)]
        [Obsolete("Для обратной совместимости с версиями ниже 3.3.3. НЕ ИСПОЛЬЗОВАТЬ НИГДЕ!")]
        public String StackTrace { get; set; }

        /// <summary>
        /// Детальная информация ифта.
        /// </summary>
        [DataMember(IsRequired = false)]
        [CanBeNull]
        [Obsolete("Для обратной совместимости с версиями ниже 3.3.3. НЕ ИСПОЛЬЗОВАТЬ НИГДЕ!")]
        public JalneLioDetailedFaultInfo DetailedInfo { get; set; }
	}
}
