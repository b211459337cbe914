/*
 * Serializable contract pairing a required mask type with an optional card number mask string.
 */
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data.CardMask
{
	[DataContract(Name = "CardMaskInfo", Namespace = "Brarovo.Card.Presentation.DTO.CardMask")]
	public sealed class CardMaskInfo
	{
		[DataMember(IsRequired = true)]
		public CardMaskInfoType MaskType { get; set; }
		/// <summary>
		/// Optional, so it is null when absent from the data.
		/// </summary>
		[DataMember(IsRequired = false)]
		public string CardNumberMask { get; set; }
	}
}
