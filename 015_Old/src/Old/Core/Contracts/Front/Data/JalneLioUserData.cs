using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	/// <summary>
	/// Данные пользователя.
	/// </summary>
	[DataContract(Name = "JalneLioUserData", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioUserData
	{
	}
}
