/*
 * Abort request contract in which only the organization external id is required; the card id, id
 * type and operation id stay on the wire but are marked obsolete.
 */
using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract(Name = "JalneLioAbortRequestInfo", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioAbortRequestInfo
	{
		[DataMember(IsRequired = false)]
		[Obsolete]
		public string CardExternalId { get; set; }
		[DataMember(IsRequired = false)]
		[Obsolete]
		public JalneLioExternalIdType CardExternalIdType { get; set; }
		[DataMember(IsRequired = true)]
		public string OrganizationExternalId { get; set; }
		[Obsolete]
		[DataMember(IsRequired = false)]
		public Guid OperationId { get; set; }
		[DataMember(IsRequired = false)]
		public string OrderId { get; set; }

		/// <summary>
		/// Formats only the organization and order id, for example org:A, orderId:B; a null value
		/// prints as empty.
		/// </summary>
		public override string ToString()
		{
			return string.Format("org:{0}, orderId:{1}", OrganizationExternalId, OrderId);
		}
	}
}
