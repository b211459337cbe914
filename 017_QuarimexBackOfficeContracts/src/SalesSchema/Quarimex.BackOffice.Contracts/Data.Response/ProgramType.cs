/*
 * Kind of program a campaign belongs to; without explicit values, Money is 0, Bonus 1, Product 2
 * and Discount 3.
 */
namespace Quarimex.BackOffice.Contracts.Data.Response
{
	using System.Runtime.Serialization;

	[DataContract( Name = "programType" )]
	public enum ProgramType
	{
		[ EnumMember ]
		Money,

		[ EnumMember ]
		Bonus,

		[ EnumMember ]
		Product,

		[ EnumMember ]
		Discount,
	}
}
