using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	/// <summary>
	/// Параметры запроса максимально допустимой суммы оплаты для организации.
	/// </summary>
	[DataContract(Name = "JalneLioOrganizationMaxPaymentRequest", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioOrganizationMaxPaymentRequest
	{
	}
}
