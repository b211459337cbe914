using System.Collections.Generic;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data.PromoActions
{
	/// <summary>
	/// Базовый класс акции в системе jalneLio.
	/// </summary>
	[DataContract( Name = "AbstractPromoAction", Namespace = "Brarovo.Card.Presentation.DTO" )]
	public abstract class AbstractPromoAction
	{
		/// <summary>
		/// Продукты, участвующие в акции
		/// </summary>
		[DataMember( IsRequired = true )]
		public List<PromoActionItem> Items { get; set; }
	}
}
