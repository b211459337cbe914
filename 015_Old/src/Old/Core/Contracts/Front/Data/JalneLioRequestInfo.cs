using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	/// <summary>
	/// Информация об операции над картой лояльности.
	/// </summary>
	[DataContract(Name = "JalneLioRequestInfo", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioRequestInfo
	{
		/// <summary>
		/// Идентификатор гостя (номер карты, телефон...).
		/// </summary>
		[DataMember(IsRequired = true)]
		public string CardExternalId { get; set; }
		/// <summary>
		/// Тип идентификатора гостя.
		/// </summary>
		[DataMember(IsRequired = true)]
		public JalneLioExternalIdType CardExternalIdType { get; set; }
		/// <summary>
		/// id организации во внешней системе.
		/// </summary>
		[DataMember(IsRequired = true)]
		public string OrganizationExternalId { get; set; }
		/// <summary>
		/// Номер заказа.
		/// </summary>
		[DataMember(IsRequired = false)]
		public string OrderId { get; set; }
		/// <summary>
		/// Сумма операции.
		/// </summary>
		[DataMember(IsRequired = true)]
		public decimal Sum { get; set; }
	}
}
