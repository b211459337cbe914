/*
 * Identifies an organization by its CRM id and serves as the dictionary key in
 * MarketingCampaignsResponse.
 */
namespace Quarimex.BackOffice.Contracts.Data
{
	using System.Runtime.Serialization;

	[DataContract( Name = "organizationInfo" )]
	public class OrganizationInfo
	{
		public OrganizationInfo( string crmId )
		{
			CrmId = crmId;
		}

		[DataMember( Name = "crmId", IsRequired = true )]
		public string CrmId { get; set; }
	}
}
