/*
 * Serializable promo code result: the code and bonus percent are required, while the order
 * minimum, discount ratio and cheque texts are optional, and ToString gives a short log form.
 */
using System;
using System.Runtime.Serialization;
using JetBrains.Annotations;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract( Name = "PromoCodeRequestResult", Namespace = "Brarovo.Card.Presentation.DTO" )]
	public class PromoCodeRequestResult
	{
		[DataMember( IsRequired = true )]
		public string PromoCode { get; set; }

		[DataMember( IsRequired = true )]
		public decimal BonusPercent { get; set; }

		[DataMember( IsRequired = false )]
		public decimal MinOrderSumForBonus { get; set; }

		[DataMember( IsRequired = false )]
		public decimal DiscountRatio { get; set; }

		/// <summary>
		/// The explicit Name pins the wire element while the property stays obsolete; it may be
		/// null.
		/// </summary>
		[DataMember( Name = "ChequeComment", IsRequired = false )]
		[Obsolete( "Use ChequeFooterXml. From version 3.0.3" )]
		[CanBeNull]
		public ChequeComment ChequeComment { get; set; }

		[DataMember( IsRequired = false )]
		[CanBeNull]
		public string ChequeFooterXml{ get; set; }

		/// <summary>
		/// For code ABC and percent 5 this yields promo:ABC;percent:5.
		/// </summary>
		public override string ToString()
		{
			return string.Format( "promo:{0};percent:{1}", PromoCode, BonusPercent );
		}
	}
}
