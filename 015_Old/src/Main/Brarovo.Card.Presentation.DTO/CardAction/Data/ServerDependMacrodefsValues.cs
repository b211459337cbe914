/*
 * Serializable set of values (bonus, balance, guest name, orders sum) with no Namespace given, so
 * DataContractSerializer places it in its default namespace built from the CLR namespace; no
 * member is marked required.
 */
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract( Name = "ServerDependMacrodefsValues" )]
	public sealed class ServerDependMacrodefsValues
	{
		[DataMember( Name = "Bonus" )]
		public decimal Bonus { get; set; }

		[DataMember( Name = "Balance" )]
		public decimal Balance { get; set; }

		[DataMember( Name = "GuestPrintableName" )]
		public string GuestPrintableName{ get; set; }

		// Для совместимости с версиями до 5.7.0 включительно (до 19-05-2019)
		[DataMember( Name = "FullOrdersSum" )]
		public decimal FullOrdersSum { get; set; }
	}
}
