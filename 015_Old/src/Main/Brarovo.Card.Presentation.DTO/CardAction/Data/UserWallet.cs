/*
 * Serializable pairing of a wallet with a balance under its own Id; ToString embeds Wallet's text,
 * e.g. Id:X, Wallet:Id:Y, Name:Cash, IsActive:True, Balance:10.
 */
using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract( Name = "UserWallet", Namespace = "Brarovo.Card.Presentation.DTO" )]
	public sealed class UserWallet
	{
		[DataMember( IsRequired = true )]
		public Guid Id { get; set; }

		[DataMember( IsRequired = true )]
		public Wallet Wallet { get; set; }

		[DataMember( IsRequired = true )]
		public decimal Balance { get; set; }

		public override string ToString()
		{
			return string.Format( "Id:{0}, Wallet:{1}, Balance:{2}", Id, Wallet, Balance );
		}
	}
}
