/*
 * Serializable street record with id, owning city id, name and deleted flag; ToString returns the
 * name.
 */
using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract(Name = "Street", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class Street
	{
		[DataMember( Name = "id", IsRequired = true )]
		public Guid Id { get; set; }

		/// <summary>
		/// Идентификатор города, к которому привязана данная улица
		/// </summary>
		[DataMember( Name = "cityId", IsRequired = false )]
		public Guid CityId { get; set; }

		[DataMember( Name = "name", IsRequired = true )]
		public string Name { get; set; }

        /// <summary>
        /// Optional: a message without this element yields false, so a street counts as not deleted
        /// by default.
        /// </summary>
        [DataMember(Name = "deleted", IsRequired = false)]
	    public bool Deleted { get; set; }

		public override string ToString()
		{
			return Name;
		}
	}
}
