using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	/// <summary>
	/// Результат операции над картой лояльности.
	/// </summary>
	[DataContract(Name = "JalneLioOperationResult", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioOperationResult
	{
		/// <summary>
		/// Идентификатор проведенной операции.
		/// </summary>
		[DataMember(IsRequired = true)]
		public Guid OperationId { get; set; }
		/// <summary>
		/// Сумма проведенной операции.
		/// </summary>
		[DataMember(IsRequired = true)]
		public decimal Sum { get; set; }
	}
}
