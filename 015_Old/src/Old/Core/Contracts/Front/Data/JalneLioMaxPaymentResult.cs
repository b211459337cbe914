/*
 * Result contract giving the external id type and user id that were found, plus the id type the
 * user was found by, all required.
 */
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data.Guests
{
	[DataContract(Name = "JalneLioMaxPaymentResult", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioMaxPaymentResult
	{
		[DataMember(IsRequired = true)]
		public JalneLioExternalIdType JalneLioExternalIdType { get; set; }
		[DataMember(IsRequired = true)]
		public string UserId { get; set; }
		[DataMember(IsRequired = true)]
		public MaxPaymentRequestUserIdType FoundByUserIdType { get; set; }
	}
}
