using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Brarovo.Licensing.Core
{
	/// <summary>
	/// Ограничения по модулям.
	/// </summary>
	[CollectionDataContract(ItemName = "i", KeyName = "k", IsReference = false, Name = "RestrictionsByModules", Namespace = "", ValueName = "v")]
	public sealed class RestrictionsByModules : Dictionary<int, ModuleRestrictions>
	{
	}
}
