/*
 * Serializable collection of obtained connections, kept as a list in insertion order with no
 * uniqueness check. Each TryGet scans the list and returns the first match or null. If there are
 * duplicates, only the earliest entry is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using JetBrains.Annotations;
using Brarovo.Framework.Common;

namespace Brarovo.Licensing.Client
{
	[DataContract]
	internal sealed class ObtainedConnections
	{
		[DataMember]
		private readonly ObtainedConnectionsList obtainedConnections = new ObtainedConnectionsList();

		[CanBeNull]
		public ObtainedConnection TryGet(int moduleId) => obtainedConnections.FirstOrDefault(res => res.ModuleId == moduleId);

		/// <summary>
		/// Both the module id and the given id must match, and clientId is compared against
		/// ConnectionId.
		/// </summary>
		[CanBeNull]
		public ObtainedConnection TryGet(int moduleId, Guid clientId) => obtainedConnections.FirstOrDefault(x => x.ModuleId == moduleId && x.ConnectionId == clientId);

		[CanBeNull]
		public ObtainedConnection TryGet(Guid connectionId) => obtainedConnections.FirstOrDefault(res => res.ConnectionId == connectionId);

		public void AddRange([NotNull] IEnumerable<ObtainedConnection> connectionResults) => obtainedConnections.AddRange(connectionResults);

		public void RemoveRange([NotNull] IEnumerable<ObtainedConnection> connectionResults) => obtainedConnections.Remove(connectionResults);

		public override string ToString() => obtainedConnections.Count <= 0 ? "Empty" : obtainedConnections.Select(c => $"({c.ModuleId}, {c.ConnectionId})").Join(", ");

		[NotNull]
		public IEnumerable<ObtainedConnection> GetConnections() => obtainedConnections;

		/// <summary>
		/// Sets the serialized element name of each entry to GetConnectionResult.
		/// </summary>
		[CollectionDataContract(ItemName = "GetConnectionResult")]
		private sealed class ObtainedConnectionsList : List<ObtainedConnection>
		{
		}
	}
}
