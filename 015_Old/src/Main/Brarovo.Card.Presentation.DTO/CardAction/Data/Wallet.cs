/*
 * Serializable wallet with id, name and active flag, all required; ToString prints them as Id:X,
 * Name:N, IsActive:True, which also appears inside UserWallet's text.
 */
using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract( Name = "Wallet", Namespace = "Brarovo.Card.Presentation.DTO" )]
	public sealed class Wallet
	{
		[DataMember( IsRequired = true )]
		public Guid Id { get; set; }

		[DataMember( IsRequired = true )]
		public string Name { get; set; }

		[DataMember( IsRequired = true )]
		public bool IsActive { get; set; }

		public override string ToString()
		{
			return string.Format( "Id:{0}, Name:{1}, IsActive:{2}", Id, Name, IsActive);
		}
	}
}
