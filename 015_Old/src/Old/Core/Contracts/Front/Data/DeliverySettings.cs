/*
 * Settings contract holding a single required flag named for client authorization on delivery.
 */
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract(Name = "DeliverySettings", Namespace = "Brarovo.Card.Presentation.DTO")]
	public sealed class DeliverySettings
	{
		[DataMember(IsRequired = true)]
		public bool AuthorizationByClientEnabled { get; set; }
	}
}
