/*
 * Carries the CRM ids of the organizations whose credentials or campaigns are wanted; used by
 * CheckSettingsWithCrmId, Reconnect and GetMarketingCampaignsWithCrmId.
 */
namespace Quarimex.BackOffice.Contracts.Data
{
	using System.Runtime.Serialization;

	[DataContract( Name = "midaRex1CredentialsRequest")]
	public class MidaRex1CredentialsRequest
	{
		public MidaRex1CredentialsRequest( OrganizationRequestInfo[] organizationRequestInfos )
		{
			OrganizationRequestInfos = organizationRequestInfos;
		}

		[DataMember( Name = "organizationRequestInfos", IsRequired = true )]
		public OrganizationRequestInfo[] OrganizationRequestInfos { get; set; }
	}

	/// <summary>
	/// Wraps a single CRM id, so each organization is its own array element.
	/// </summary>
	[DataContract( Name = "organizationRequestInfo" )]
	public class OrganizationRequestInfo
	{
		public OrganizationRequestInfo( string crmId )
		{
			CrmId = crmId;
		}

		[DataMember( Name = "crmId", IsRequired = true )]
		public string CrmId { get; set; }
	}
}
