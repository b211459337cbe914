using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	/// <summary>
	/// Информация запроса проверки доступности сервера.
	/// </summary>
	[DataContract(Name = "JalneLioPingRequestInfo", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioPingRequestInfo
	{
	}
}
