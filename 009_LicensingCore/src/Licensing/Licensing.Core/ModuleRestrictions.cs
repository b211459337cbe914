using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Brarovo.Licensing.Core
{
	/// <summary>
	/// Ограничения по модулю.
	/// </summary>
	[CollectionDataContract(ItemName = "i", KeyName = "k", IsReference = false, Name = "ModuleRestrictions", Namespace = "", ValueName = "v")]
	public sealed class ModuleRestrictions : Dictionary<RestrictionId, Restriction>
	{
	}
}
