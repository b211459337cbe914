/*
 * Import record for one guest: the magnet card track and number are required, and every guest
 * field is optional. Numbers and dates are nullable, so an absent value stays distinct from zero
 * or a default date.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data.Guests
{
	[DataContract(Name = "JalneLioImportGuestInfo", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioImportGuestInfo
	{
		//Карта
		[DataMember(IsRequired = true)]
		public string MagnetCardTrack { get; set; }
		[DataMember(IsRequired = true)]
		public string MagnetCardNumber { get; set; }
		//Гость
		[DataMember(IsRequired = false)]
		public string PhoneNumber { get; set; }
		/// <summary>
		/// Null here means no balance was given, not a balance of 0.
		/// </summary>
		[DataMember(IsRequired = false)]
		public decimal? Balance { get; set; }
		[DataMember(IsRequired = false)]
		public decimal? MinBonusRatio { get; set; }
		[DataMember(IsRequired = false)]
		public decimal? MinDiscountRatio { get; set; }
		[DataMember(IsRequired = false)]
		public string NickName { get; set; }
		[DataMember(IsRequired = false)]
		public DateTime? Birthday { get; set; }
		[DataMember(IsRequired = false)]
		public string Email { get; set; }
		[DataMember(IsRequired = false)]
		public string Address { get; set; }
		[DataMember(IsRequired = false)]
		public string LastName { get; set; }
		[DataMember(IsRequired = false)]
		public string Name { get; set; }
		[DataMember(IsRequired = false)]
		public string MiddleName { get; set; }
		/// <summary>
		/// Categories are plain strings; the list may be null or hold duplicates, since nothing
		/// here checks it.
		/// </summary>
		[DataMember(IsRequired = false)]
		public List<string> GuestCategories { get; set; }
		/// <summary>
		/// Keyed by Guid, so each key may appear only once, per Dictionary rules.
		/// </summary>
		[DataMember(IsRequired = false)]
		public Dictionary<Guid, string> CustomFields { get; set; }
		[DataMember(IsRequired = false)]
		public Dictionary<Guid, decimal> UserWallets { get; set; }
		/// <summary>
		/// Plain bool, so an absent value reads as false.
		/// </summary>
		[DataMember(IsRequired = false)]
		public bool Deleted { get; set; }
		/// <summary>
		/// Nullable, so a missing sex stays null instead of taking the enum's default.
		/// </summary>
		[DataMember(IsRequired = false)]
		public JalneLioUserSex? Sex{ get; set; }
		[DataMember(IsRequired = false)]
		public decimal? SumForRank { get; set; }
	}
}
