using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data.PromoActions
{
	/// <summary>
	/// Результат активации ключевого слова.
	/// </summary>
	[DataContract( Name = "KeywordActivationResult", Namespace = "Brarovo.Card.Presentation.DTO" )]
	public class KeywordActivationResult
	{
	}
}
