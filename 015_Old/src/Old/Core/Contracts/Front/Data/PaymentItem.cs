using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	/// <summary>
	/// Оплата заказа одним типом оплаты.
	/// </summary>
	[DataContract(Name = "PaymentItem", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class PaymentItem
	{
		/// <summary>
		/// Код типа оплаты.
		/// </summary>
		[DataMember(IsRequired = true)]
		public string PaymentTypeCode { get; set; }
		/// <summary>
		/// Сумма оплаты.
		/// </summary>
		[DataMember(IsRequired = true)]
		public decimal Sum { get; set; }
	}
}
