using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data.Guests
{
	/// <summary>
	/// Публичная информация о госте.
	/// </summary>
	[DataContract(Name = "JalneLioGuestInfo", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioGuestInfo
	{
	}
}
