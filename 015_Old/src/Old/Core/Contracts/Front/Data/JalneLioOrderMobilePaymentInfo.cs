using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	/// <summary>
	/// Информация об оплатах по текущему заказу.
	/// </summary>
	[DataContract(Name = "JalneLioOrderMobilePaymentInfo", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioOrderMobilePaymentInfo
	{
	}
}
