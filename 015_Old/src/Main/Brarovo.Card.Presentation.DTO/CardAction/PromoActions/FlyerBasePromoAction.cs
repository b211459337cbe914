using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data.PromoActions
{
	/// <summary>
	/// Базовый класс листовки.
	/// </summary>
	[DataContract( Name = "FlyerBasePromoAction", Namespace = "Brarovo.Card.Presentation.DTO" )]
	public abstract class FlyerBasePromoAction : AbstractPromoAction
	{
	}
}
