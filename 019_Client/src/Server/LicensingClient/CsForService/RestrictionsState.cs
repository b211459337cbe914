/*
 * Serializable store of restriction values keyed by module id and restriction id. The public
 * constructor copies a server map, casting the two parts of each pair key to those ids. After
 * that, values can be read with a fallback default, checked for presence, or overwritten.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;
using Brarovo.Framework.Common;
using Brarovo.Framework.Data;
using Brarovo.Licensing.Core;

namespace Brarovo.Licensing.Client
{
	[DataContract]
	public sealed class RestrictionsState
	{
		[DataMember]
		private readonly States states = new States();

		internal RestrictionsState()
		{
		}

		public RestrictionsState(Dictionary<Pair, object> serverState)
		{
			foreach (KeyValuePair<Pair, object> e in serverState)
			{
				states.Add(new RestrictionKey((int) e.Key.First, (RestrictionId) e.Key.Second), e.Value);
			}
		}

		public bool IsStatePresent(int moduleId, RestrictionId restrictionId) => states.ContainsKey(new RestrictionKey(moduleId, restrictionId));

		/// <summary>
		/// The default only covers a missing key; a stored value of another type makes the cast to
		/// T throw InvalidCastException.
		/// </summary>
		public T GetStateSafe<T>(int moduleId, RestrictionId restrictionId, T defaultValue) => (T)states.GetOrDefault(new RestrictionKey(moduleId, restrictionId), defaultValue);

		/// <summary>
		/// Indexer assignment adds a new key or replaces the existing value.
		/// </summary>
		public void PutState(int moduleId, RestrictionId restrictionId, object value) => states[new RestrictionKey(moduleId, restrictionId)] = value;

		public override string ToString()
		{
			var stringBuilder = new StringBuilder();
			foreach (var p in states)
			{
				stringBuilder.AppendLine($"{p.Key}={p.Value}");
			}

			return stringBuilder.Length <= 0 ? "Empty" : stringBuilder.ToString();
		}

		/// <summary>
		/// Serializes entries as i elements holding k and v, inside States with no namespace.
		/// </summary>
		[CollectionDataContract(Name = "States", IsReference = false, KeyName = "k", ValueName = "v", ItemName = "i", Namespace = "")]
		internal sealed class States : Dictionary<RestrictionKey, object>
		{
		}
	}
}
