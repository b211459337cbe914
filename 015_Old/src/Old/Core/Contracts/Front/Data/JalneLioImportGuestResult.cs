/*
 * Summary counters for a guest import, all required: total count, imported, already existing and
 * failed entries; nothing here checks that they add up.
 */
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data.Guests
{
	[DataContract(Name = "JalneLioImportGuestResult", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioImportGuestResult
	{
		[DataMember(IsRequired = true)]
		public int Count { get; set; }
		[DataMember(IsRequired = true)]
		public int Imported { get; set; }
		[DataMember(IsRequired = true)]
		public int Exists { get; set; }
		[DataMember(IsRequired = true)]
		public int Errors { get; set; }
	}
}
