using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	/// <summary>
	/// Информация о промокоде.
	/// </summary>
	[DataContract(Name = "JalneLioPromoCodeInfo", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioPromoCodeInfo
	{
	}
}
