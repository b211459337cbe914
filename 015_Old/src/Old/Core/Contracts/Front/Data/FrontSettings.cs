/*
 * Front settings contract in which the promo code lifetime, the change-replenish flag and the
 * minimum denomination are required, while card masks and a barcode prefix are optional.
 */
using System;
using System.Runtime.Serialization;
using jalneLio.Service.Contracts.Front.Data.CardMask;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract(Name = "FrontSettings", Namespace = "Brarovo.Card.Presentation.DTO")]
	public sealed class FrontSettings
	{
		[DataMember(IsRequired = true)]
		public TimeSpan PromoCodeLifetime { get; set; }
		[DataMember(IsRequired = true)]
		public bool SuggestReplenishForChange { get; set; }
		[DataMember(IsRequired = true)]
		public int MinDenominationForChange { get; set; }
		/// <summary>
		/// May be null rather than empty when absent from the data.
		/// </summary>
		[DataMember(IsRequired = false)]
		public CardMaskInfo[] CardMasks { get; set; }
		[DataMember(IsRequired = false)]
		public string BarcodePrefix { get; set; }
	}
}
