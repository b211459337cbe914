/*
 * Combines a guest's public and private info with a balance and a discount, all four required in
 * serialized data; the using brings JalneLioPrivateGuestInfo from the Guests namespace.
 */
using System.Runtime.Serialization;
using jalneLio.Service.Contracts.Front.Data.Guests;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract(Name = "JalneLioPublicAndPrivateGuestInfo", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioPublicAndPrivateGuestInfo
	{
		[DataMember(IsRequired = true)]
		public JalneLioGuestInfo PublicGuestInfo { get; set; }
		[DataMember(IsRequired = true)]
		public JalneLioPrivateGuestInfo PrivateGuestInfo { get; set; }
		[DataMember(IsRequired = true)]
		public decimal Balance { get; set; }
		[DataMember(IsRequired = true)]
		public decimal Discount { get; set; }
	}
}
