/*
 * Delivery contract in which only the external id, date and type are required; the address is
 * split into optional city, region and street objects plus free-text house, building, flat,
 * entrance, floor and doorphone strings.
 */
using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract(Name = "Delivery", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class Delivery
	{
		[DataMember(IsRequired = true)]
		public Guid ExternalId { get; set; }
		[DataMember(IsRequired = true)]
		public DateTime DeliveryDate { get; set; }
		[DataMember(IsRequired = true)]
		public DeliveryType DeliveryType { get; set; }
		/// <summary>
		/// City, Region and Street are nested contracts, and each may be null.
		/// </summary>
		[DataMember(IsRequired = false)]
		public City AddressCity { get; set; }
		[DataMember(IsRequired = false)]
		public Region AddressRegion { get; set; }
		[DataMember(IsRequired = false)]
		public Street AddressStreet { get; set; }
		/// <summary>
		/// Kept as a string, so any text value is accepted as is.
		/// </summary>
		[DataMember(IsRequired = false)]
		public string AddressHouse { get; set; }
		[DataMember(IsRequired = false)]
		public string AddressBuilding { get; set; }
		[DataMember(IsRequired = false)]
		public string AddressFlat { get; set; }
		/// <summary>
		/// Optional free-text string, null when absent.
		/// </summary>
		[DataMember(IsRequired = false)]
		public string SourceKey { get; set; }
		[DataMember(IsRequired = false)]
		public string Entrance { get; set; }
		[DataMember(IsRequired = false)]
		public string Floor { get; set; }
		[DataMember(IsRequired = false)]
		public string Doorphone { get; set; }
		[DataMember(IsRequired = false)]
		public string MarketingSource { get; set; }
	}
}
