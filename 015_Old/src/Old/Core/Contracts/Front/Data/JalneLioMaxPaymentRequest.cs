/*
 * Request contract, every member required, asking for a maximum payment for a user given by an id
 * string and its id type, with the full order sum, the sum to pay and the organization id.
 */
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data.Guests
{
	[DataContract(Name = "JalneLioMaxPaymentRequest", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioMaxPaymentRequest
	{
		[DataMember(IsRequired = true)]
		public string UserId { get; set; }
		[DataMember(IsRequired = true)]
		public MaxPaymentRequestUserIdType UserIdType { get; set; }
		[DataMember(IsRequired = true)]
		public decimal OrderFullSum { get; set; }
		[DataMember(IsRequired = true)]
		public decimal SumToPay { get; set; }
		[DataMember(IsRequired = true)]
		public string JalneLioOrganizationId { get; set; }
	}
}
