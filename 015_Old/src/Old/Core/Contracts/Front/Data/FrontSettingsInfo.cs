/*
 * Required-only copy of three FrontSettings members, published under the contract name
 * FrontSettings but in a separate Settings namespace, so the two types stay distinct on the wire.
 */
using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract(Name = "FrontSettings", Namespace = "Brarovo.Card.Presentation.DTO.Settings")]
	public sealed class FrontSettingsInfo
	{
		[DataMember(IsRequired = true)]
		public TimeSpan PromoCodeLifetime { get; set; }
		[DataMember(IsRequired = true)]
		public bool SuggestReplenishForChange { get; set; }
		[DataMember(IsRequired = true)]
		public int MinDenominationForChange { get; set; }
	}
}
