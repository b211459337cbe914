/*
 * Private guest data keyed by a required phone number, with optional names, birthday, contact and
 * card fields, plus required flags for anonymity, deletion and whether the guest is new.
 */
using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data.Guests
{
	[DataContract(Name = "JalneLioPrivateGuestInfo", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioPrivateGuestInfo
	{
		[DataMember(IsRequired = true)]
		public string Phone { get; set; }
		[DataMember(IsRequired = false)]
		public string FirstName { get; set; }
		/// <summary>
		/// Nullable Guid, so a guest without a referent sends null instead of Guid.Empty.
		/// </summary>
		[DataMember(IsRequired = false)]
		public Guid? ReferentId { get; set; }
		[DataMember(IsRequired = false)]
		public string MiddleName { get; set; }
		[DataMember(IsRequired = false)]
		public string LastName { get; set; }
		[DataMember(IsRequired = false)]
		public DateTime? Birthday { get; set; }
		/// <summary>
		/// Not nullable, unlike in the import contract, so an absent value reads as the enum's
		/// default.
		/// </summary>
		[DataMember(IsRequired = false)]
		public JalneLioUserSex Sex { get; set; }
		[DataMember(IsRequired = false)]
		public string Email { get; set; }
		[DataMember(IsRequired = false)]
		public string Address { get; set; }
		[DataMember(IsRequired = false)]
		public string Comment { get; set; }
		/// <summary>
		/// Plain bool, false when absent.
		/// </summary>
		[DataMember(IsRequired = false)]
		public bool LimitBonusesPerDay { get; set; }
		[DataMember(IsRequired = true)]
		public bool IsAnonymousGuest { get; set; }
		[DataMember(IsRequired = false)]
		public Guid? GuestId { get; set; }
		[DataMember(IsRequired = true)]
		public bool IsDeleted { get; set; }
		[DataMember(IsRequired = false)]
		public string MagnetCardTrack { get; set; }
		[DataMember(IsRequired = false)]
		public string MagnetCardNumber { get; set; }
		[DataMember(IsRequired = true)]
		public bool IsNew { get; set; }
		/// <summary>
		/// Optional decimals read as 0 when absent, so a missing minimum and a minimum of 0 cannot
		/// be told apart.
		/// </summary>
		[DataMember(IsRequired = false)]
		public decimal MinBonusPercent { get; set; }
		[DataMember(IsRequired = false)]
		public decimal MinDiscountPercent { get; set; }
		[DataMember(IsRequired = false)]
		public Guid? CorporateNutritionOrganizationId { get; set; }
	}
}
