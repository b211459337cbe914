using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract]
	public class CreateUserResult
	{
		/// <summary>
		/// id запись с входом-открытием карты
		/// </summary>
		[DataMember( IsRequired = true )]
		public Guid LoginEntryId { get; set; }
	}
}
