using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	/// <summary>
	/// Запрос на отвязку заказа от карты лояльности.
	/// </summary>
	[DataContract(Name = "JalneLioUnbindOrderRequestInfo", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioUnbindOrderRequestInfo
	{
	}
}
