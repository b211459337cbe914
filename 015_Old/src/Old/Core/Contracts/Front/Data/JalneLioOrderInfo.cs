using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	/// <summary>
	/// Информация о заказе.
	/// </summary>
	[DataContract(Name = "JalneLioOrderInfo", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioOrderInfo
	{
	}
}
