using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data.PromoActions
{
	/// <summary>
	/// Акция, в которой при оформлении заказа клиент может получить возврат денежных средств.
	/// </summary>
	[DataContract( Name = "RebatePromoAction", Namespace = "Brarovo.Card.Presentation.DTO" )]
	public class RebatePromoAction : FlyerBasePromoAction
	{
		/// <summary>
		/// Сумма возврата денежных средств.
		/// </summary>
		[DataMember( IsRequired = false )]
		public decimal RebateSum{ get; set; }
	}
}
