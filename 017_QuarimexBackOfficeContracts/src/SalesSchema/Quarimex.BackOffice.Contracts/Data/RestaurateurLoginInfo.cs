/*
 * Login and password pair sent to the older CheckSettingWithCredentials and GetMarketingCampaigns
 * operations; both members are required.
 */
namespace Quarimex.BackOffice.Contracts.Data
{
	using System.Runtime.Serialization;

	[DataContract( Name = "restaurateurLoginInfo" )]
	public class RestaurateurLoginInfo
	{
		[DataMember( Name = "login", IsRequired = true )]
		public string Login { get; set; }

		[DataMember( Name = "password", IsRequired = true )]
		public string Password { get; set; }
	}
}
