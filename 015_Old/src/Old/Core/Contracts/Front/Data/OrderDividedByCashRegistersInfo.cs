using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	/// <summary>
	/// Заказ, разделенный по кассам.
	/// </summary>
	[DataContract(Name = "OrderDividedByCashRegistersInfo", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class OrderDividedByCashRegistersInfo
	{
	}
}
