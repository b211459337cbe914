/*
 * Serializable map from module id to the connection id requested for it. A request can be repeated
 * with the same id until it is reset.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;

namespace Brarovo.Licensing.Client
{
	[DataContract]
	internal sealed class RequestedConnections
	{
		[DataMember]
		private readonly Dictionary<int, Guid> requested = new Dictionary<int, Guid>();

		public Guid GetRequestedOrRequestNew(int moduleId)
		{
			Guid id;
			if (!requested.TryGetValue(moduleId, out id))
			{
				// Example: the first call for module 5 stores and returns a new Guid G, and later
				// calls return G until ResetRequested(5) removes it.
				return requested[moduleId] = Guid.NewGuid();
			}

			return id;
		}

		public void ResetRequested(int moduleId) => requested.Remove(moduleId);

		public override string ToString()
		{
			var stringBuilder = new StringBuilder();
			foreach (KeyValuePair<int, Guid> p in requested)
			{
				stringBuilder.AppendLine($"{p.Key}={p.Value}");
			}

			// One key=value line per module, or Empty when nothing is requested.
			return stringBuilder.Length <= 0 ? "Empty" : stringBuilder.ToString();
		}
	}
}
