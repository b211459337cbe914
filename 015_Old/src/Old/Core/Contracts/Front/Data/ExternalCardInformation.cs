/*
 * Contract carrying optional card type, number and owner company strings, any of which may be null
 * after deserialization.
 */
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract]
	public class ExternalCardInformation
	{
		[DataMember(IsRequired = false)]
		public string CardType { get; set; }
		[DataMember(IsRequired = false)]
		public string CardNumber { get; set; }
		[DataMember(IsRequired = false)]
		public string CardOwnerCompany { get; set; }
	}
}
