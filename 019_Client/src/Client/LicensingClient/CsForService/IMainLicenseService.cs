/*
 * Main service contract for getting, releasing and checking connections. Per InstantHandle,
 * GetConnections enumerates its pairs of a Guid and an int within the call.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Brarovo.Framework.Common;

namespace Brarovo.Licensing.Client
{
	public interface IMainLicenseService
	{
		[NotNull]
		GetConnectionsResponse GetConnections([NotNull] [InstantHandle] IEnumerable<Pair<Guid, int>> connectionAndModuleIds);

		void ReleaseConnections([NotNull] params Guid[] connectionIds);

		bool IsValidConnectionIdForModule(int moduleId, Guid connectionId);
	}
}
