/*
 * Request contract that binds an external id of a given type to a phone number, with an optional
 * card number and organization.
 */
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract(Name = "JalneLioExternalIdBindingRequest", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioExternalIdBindingRequest
	{
		[DataMember(IsRequired = true)]
		public string PhoneNumber { get; set; }
		[DataMember(IsRequired = false)]
		public string CardNumber { get; set; }
		[DataMember(IsRequired = true)]
		public string ExternalId { get; set; }
		[DataMember(IsRequired = false)]
		public string OrganizationExternalId { get; set; }
		[DataMember(IsRequired = true)]
		public JalneLioExternalIdType ExternalIdType { get; set; }

		/// <summary>
		/// Only ExternalId goes through Util.Mask; the phone, id type and organization id are
		/// formatted as given.
		/// </summary>
		public override string ToString()
		{
			return string.Format("phone:{0},externalId:{1},idType:{2},orgId:{3}", PhoneNumber, Util.Mask(ExternalId), ExternalIdType, OrganizationExternalId);
		}
	}
}
