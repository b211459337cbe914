/*
 * Card and order state sent to the front: order sums, payment items, applied discount campaigns,
 * bonus figures, card identity, payment limits, promo code and keyword state, and user data. Most
 * members are optional, but RequiredChequeSum, MaxPaymentPercent, MinBalanceForPayment and
 * AllowPaymentWithoutPhoto must appear in serialized data. The type computes nothing itself; its
 * only logic is ToString, which summarises sums and payment items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using jalneLio.Service.Contracts.Front.Data.PromoActions;
using JetBrains.Annotations;

namespace jalneLio.Service.Contracts.Front.Data
{
	/// <summary>
	/// Members carry no explicit names, so the property names are the serialized names.
	/// </summary>
	[DataContract(Name = "JalneLioCardInfo", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioCardInfo
	{
		[DataMember(IsRequired = false)]
		public decimal OrderSum { get; set; }
		[DataMember(IsRequired = false)]
		public decimal OrderSumToPay { get; set; }

		/// <summary>
		/// Fully qualified because the campaign class shares its name with its own namespace.
		/// </summary>
		[DataMember(IsRequired = false)]
		public IList<DiscountMarketingCampaign.DiscountMarketingCampaign> DiscountMarketingCampaigns { get; set; }

		/// <summary>
		/// May be null; ToString treats null as an empty array.
		/// </summary>
		[DataMember(IsRequired = false)]
		public PaymentItem[] PaymentItems { get; set; }
		[DataMember(IsRequired = false)]
		public decimal FreeProductsSum { get; set; }
		[DataMember(IsRequired = false)]
		public decimal BonusPercent { get; set; }
		[DataMember(IsRequired = false)]
		public int TtlForBonusInHours { get; set; }
		[DataMember(IsRequired=false)]
		public decimal SumToSaveBonusLeft { get; set; }
		[DataMember(IsRequired=false)]
		public decimal BonusSum { get; set; }
		[DataMember(IsRequired = false)]
		public decimal CurrentBalance { get; set; }
		[DataMember(IsRequired = false)]
		public string CardExternalId { get; set; }
		[DataMember(IsRequired = false)]
		public JalneLioExternalIdType CardExternalIdType { get; set; }
		[DataMember(IsRequired = false)]
		public int UsagesCount { get; set; }
		[DataMember(IsRequired = false)]
		[Obsolete("Удалить после того как все клиенты обновят фронт на версию 3.1")]
		public JalneLioOrganizationInfo Organization { get; set; }
		[DataMember(IsRequired = false)]
		public decimal PaymentSum { get; set; }
		[DataMember(IsRequired = true)]
		public decimal RequiredChequeSum { get; set; }
		[DataMember(IsRequired = true)]
		public decimal MaxPaymentPercent { get; set; }
		/// <summary>
		/// Nullable, so a missing sum serializes as null rather than 0.
		/// </summary>
		[DataMember(IsRequired = false)]
		public decimal? MaxPaymentSum { get; set; }
		[DataMember(IsRequired = false)]
		public Promotion Promotion { get; set; }

		[DataMember(IsRequired = false)]
		[Obsolete("Похоже что никогда не использовался на фронте")]
		[CanBeNull]
		public JalneLioPromoCodeInfo PromoCodeInfo { get; set; }
		[CanBeNull]
		[DataMember(IsRequired = false)]
		public string PrintableComment { get; set; }
		[DataMember(IsRequired = false)]
		[Obsolete]
		public string PromoCode { get; set; }
		[DataMember(IsRequired = false)]
		public JalneLioPromoCodeState PromoCodeState { get; set; }
		[DataMember(IsRequired = false)]
		public bool CanEnterKeyword { get; set; }
		[DataMember(IsRequired = false)]
		[CanBeNull]
		public JalneLioKeywordInfo CurrentKeyword { get; set; }
		[DataMember(IsRequired = false)]
		public decimal SumForBonusLeft { get; set; }
		[DataMember(IsRequired = false)]
		public int NextLevelBonusTtlInHours { get; set; }
		[DataMember(IsRequired = false)]
		public decimal NextLevelBonusPercent { get; set; }
		[DataMember(IsRequired = false)]
		public JalneLioUserData UserData { get; set; }
		/// <summary>
		/// Guid.Empty when unset, since the member is optional and not nullable.
		/// </summary>
		[DataMember(IsRequired = false)]
		public Guid OrderId { get; set; }
		[DataMember(IsRequired = false)]
		public DiscountInfo DiscountInfo { get; set; }
		[DataMember(IsRequired = false)]
		public bool IsSitePaymentCanceled { get; set; }
		/// <summary>
		/// Required in the data, so deserializing input without it fails.
		/// </summary>
		[DataMember(IsRequired = true)]
		public decimal MinBalanceForPayment { get; set; }
		[DataMember(IsRequired = true)]
		public bool AllowPaymentWithoutPhoto { get; set; }
		[DataMember(IsRequired = false)]
		public string OrganizationExternalId { get; set; }
		[DataMember(IsRequired = false)]
		public bool HidePayBonusesConfirmationDialog { get; set; }
		[DataMember(IsRequired = false)]
		public bool IsPaymentDisabled { get; set; }
		[DataMember(IsRequired = false)]
		public string[] DiscountCodes { get; set; }
		[DataMember(IsRequired = false)]
		public ServerDependMacrodefsValues Macrodefs { get; set; }
		/// <summary>
		/// Summarises the order sum, payment sum and payment items. With OrderSum 100, PaymentSum
		/// 40 and items A with 10 and B with 30, it gives
		/// ordSum:100;paySum:40;paymentItems:A:10B:30, because items are joined with no separator.
		/// </summary>
		public override string ToString()
		{
			// A null PaymentItems array is replaced by an empty one, so the last part becomes
			// paymentItems: with nothing after it.
			return string.Format("ordSum:{0};paySum:{1};paymentItems:{2}",
								 OrderSum, PaymentSum, (PaymentItems ?? new PaymentItem[0]).Aggregate(string.Empty, (current, paymentItem) => current + paymentItem.PaymentTypeCode + ":" + paymentItem.Sum));
		}
	}
}
