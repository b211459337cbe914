using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	/// <summary>
	/// Информация об оплате по мобильному заказу.
	/// </summary>
	[DataContract(Name = "JalneLioOrderPaymentInfoItem", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioOrderPaymentInfoItem
	{
	}
}
