/*
 * Request contract for creating a user, using lowercase camel-case member names on the wire; only
 * the external id and name are marked required.
 */
using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract]
	public class CreateUserRequest
	{
		/// <summary>
		/// Nullable although required: the member must appear in the data, but its value may still
		/// be null.
		/// </summary>
		[DataMember(Name = "externalId", IsRequired = true)]
		public Guid? ExternalId { get; set; }
		[DataMember(Name = "name", IsRequired = true)]
		public string Name { get; set; }
		[DataMember(Name = "surName", IsRequired = false)]
		public string SurName { get; set; }
		[DataMember(Name = "nick", IsRequired = false)]
		public string Nick { get; set; }
		[DataMember(Name = "comment", IsRequired = false)]
		public string Comment { get; set; }
		/// <summary>
		/// IsRequired is left at its default, which is false.
		/// </summary>
		[DataMember(Name = "mainPhone")]
		public string MainPhone { get; set; }
		[DataMember(Name = "phones", IsRequired = false)]
		public string[] Phones { get; set; }
		[DataMember(Name = "email", IsRequired = false)]
		public string Email { get; set; }
	}
}
