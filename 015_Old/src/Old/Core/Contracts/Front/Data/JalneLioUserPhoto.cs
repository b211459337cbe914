using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	/// <summary>
	/// Фотография пользователя.
	/// </summary>
	[DataContract(Name = "JalneLioUserPhoto", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioUserPhoto
	{
	}
}
