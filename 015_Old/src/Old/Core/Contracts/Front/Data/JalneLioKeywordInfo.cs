using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	/// <summary>
	/// Информация о ключевом слове акции.
	/// </summary>
	[DataContract(Name = "JalneLioKeywordInfo", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioKeywordInfo
	{
	}
}
