/*
 * Reply to credential requests that holds either generated credentials or an error, depending on
 * which constructor built it.
 */
namespace Quarimex.BackOffice.Contracts.Data
{
	using System.Runtime.Serialization;

	[DataContract( Name = "midaRex1GeneratedCredentials" )]
	public class MidaRex1GeneratedCredentials
	{
		public MidaRex1GeneratedCredentials( RestaurantCredentials[] restaurantCredentials )
		{
			RestaurantCredentials = restaurantCredentials;
		}

		/// <summary>
		/// Leaves RestaurantCredentials null, while the other constructor leaves Error and
		/// ErrorMessage null, so a null Error marks success.
		/// </summary>
		public MidaRex1GeneratedCredentials( ErrorCode error, string errorMessage )
		{
			Error = error;
			ErrorMessage = errorMessage;
		}

		[DataMember( Name = "restaurantCredentials", IsRequired = true )]
		public RestaurantCredentials[] RestaurantCredentials { get; set; }

		[DataMember( Name = "error", IsRequired = true )]
		public ErrorCode? Error { get; private set; }

		[DataMember( Name = "errorMessage", IsRequired = true )]
		public string ErrorMessage { get; private set; }

		/// <summary>
		/// Values start at 1, so zero is not a named code.
		/// </summary>
		public enum ErrorCode
		{
			[ EnumMember ]
			CrmIdNotSet = 1,

			[ EnumMember ]
			NoOrganizationFoundByCrmId = 2,
		}
	}
}
