/*
 * Describes one marketing campaign as a WCF data contract, sent in arrays by the configuration
 * service or grouped per organization in MarketingCampaignsResponse. Members marked required must
 * be present in the payload, or deserialization fails.
 */
namespace Quarimex.BackOffice.Contracts.Data
{
	using Quarimex.BackOffice.Contracts.Data.Response;
	using System.Runtime.Serialization;
	using System;

	[DataContract( Name = "marketingCampaign" )]
	public sealed class MarketingCampaign
	{
		[DataMember( Name = "id", IsRequired = true )]
		public Guid Id { get; set; }

		[DataMember( Name = "name", IsRequired = true )]
		public string Name { get; set; }

		[DataMember( Name = "programName", IsRequired = true )]
		public string ProgramName { get; set; }

		/// <summary>
		/// Optional, so a payload without it leaves the property at its default, Money, the enum's
		/// zero value.
		/// </summary>
		[DataMember( Name = "programType", IsRequired = false )]
		public ProgramType ProgramType { get; set; }

		[DataMember( Name = "description", IsRequired = true )]
		public string Description { get; set; }

		/// <summary>
		/// Start and End travel as plain strings, and nothing here parses or checks their format.
		/// </summary>
		[DataMember( Name = "start", IsRequired = true )]
		public string Start { get; set; }

		[DataMember( Name = "end", IsRequired = false )]
		public string End { get; set; }

		[DataMember( Name = "imageUrl", IsRequired = false )]
		public string ImageUrl { get; set; }

		[DataMember( Name = "containsPaymentAction", IsRequired = true )]
		public bool ContainsPaymentAction { get; set; }

		[DataMember( Name = "containsDiscountAction", IsRequired = true )]
		public bool ContainsDiscountAction { get; set; }
	}
}
