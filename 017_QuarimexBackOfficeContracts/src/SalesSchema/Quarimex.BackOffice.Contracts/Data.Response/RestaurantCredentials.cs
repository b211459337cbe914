/*
 * Pairs an organization's CRM id with a password; MidaRex1GeneratedCredentials returns an array of
 * these from CheckSettingsWithCrmId and Reconnect.
 */
namespace Quarimex.BackOffice.Contracts.Data
{
	using System.Runtime.Serialization;

	[DataContract( Name = "restaurantCredentials" )]
	public class RestaurantCredentials
	{
		public RestaurantCredentials( string crmId, string password )
		{
			Password = password;
			CrmId = crmId;
		}

		[DataMember( Name = "crmId", IsRequired = true )]
		public string CrmId { get; set; }

		[DataMember( Name = "password", IsRequired = true )]
		public string Password { get; set; }
	}
}
