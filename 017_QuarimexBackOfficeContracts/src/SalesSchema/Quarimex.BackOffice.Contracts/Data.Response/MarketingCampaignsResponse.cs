/*
 * Groups marketing campaigns by organization as the reply to GetMarketingCampaignsWithCrmId.
 */
namespace Quarimex.BackOffice.Contracts.Data
{
	using System.Collections.Generic;
	using System.Runtime.Serialization;

	[DataContract( Name = "marketingCampaignsResponse" )]
	public class MarketingCampaignsResponse
	{
		public MarketingCampaignsResponse()
		{
			MarketingCampaigns = new Dictionary<OrganizationInfo, MarketingCampaign[]>();
		}

		/// <summary>
		/// OrganizationInfo does not override equality, so keys match by reference and not by
		/// CrmId.
		/// </summary>
		[DataMember( Name = "marketingCampaigns", IsRequired = true )]
		public Dictionary<OrganizationInfo, MarketingCampaign[]> MarketingCampaigns { get; private set; }
	}
}
