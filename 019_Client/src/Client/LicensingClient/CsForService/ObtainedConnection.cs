/*
 * Serializable pair of a module id and the connection id obtained for it; values are set only by
 * the constructor or by deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace Brarovo.Licensing.Client
{
	[DataContract]
	internal sealed class ObtainedConnection
	{
		[DataMember]
		public Guid ConnectionId { get; private set; }

		[DataMember]
		public int ModuleId { get; private set; }

		public ObtainedConnection(int moduleId, Guid connectionId)
		{
			ModuleId = moduleId;
			ConnectionId = connectionId;
		}
	}
}
