/*
 * Fault contract that extends JalneLioServiceFault with two decimals, CardIssueLevel and
 * UserBalance, in the same namespace; its implicit constructor goes through the base's protected
 * parameterless one.
 */
using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Exceptions
{
	[DataContract( Name = "JalneLioServiceCardIssueLevelFault", Namespace = "Brarovo.Card.Presentation.JalneLio" )]
	public sealed class JalneLioServiceCardIssueLevelFault : JalneLioServiceFault
	{
		[DataMember( Name = "CardIssueLevel" )]
		public Decimal CardIssueLevel { get; set; }

		[DataMember( Name = "UserBalance" )]
		public Decimal UserBalance { get; set; }
	}
}
