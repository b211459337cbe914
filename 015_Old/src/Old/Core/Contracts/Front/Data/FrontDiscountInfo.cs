/*
 * Contract with a discount type name and a sum, serialized under the short names name and sum.
 */
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract]
	public sealed class FrontDiscountInfo
	{
		[DataMember(Name = "name")]
		public string DiscountTypeName { get; set; }
		[DataMember(Name = "sum")]
		public decimal Sum { get; set; }
	}
}
