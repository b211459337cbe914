using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	/// <summary>
	/// Заказ, который был создан в процессе разделения исходного заказа по кассам
	/// </summary>
	[DataContract( Name = "OrderDividedByCashRegistersGeneratedOrder", Namespace = "jalneLio.DataTransfer.Replication" )]
	public class OrderDividedByCashRegistersGeneratedOrder
	{
		/// <summary>
		/// Внешний идентификатор заказа
		/// </summary>
		[DataMember( IsRequired = true )]
		public Guid ExternalOrderId { get; set; }
	}
}
