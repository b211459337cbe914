/*
 * Client-side license service contract that holds the current license and restriction state, each
 * tagged with a hash, and answers module queries. It also covers getting, releasing and tracking
 * connections. A main license service is supplied through SetMainLicenseService.
 */
using System;
using JetBrains.Annotations;
using Brarovo.Licensing.Core;

namespace Brarovo.Licensing.Client
{
	public interface ILicenseServiceClient
	{
		int LicenseHash { get; }

		int RestrictionsStateHash { get; }

		void SetMainLicenseService(IMainLicenseService mainService);

		[NotNull]
		[Pure]
		License GetLicense();

		/// <summary>
		/// License data, restriction state, their two hashes and an end of validity are all
		/// supplied together in one call.
		/// </summary>
		void SetLicenseAndRestrictionsState(string licenseData, int licenseHash, string stateData, int stateHash, DateTime validTill);

		T GetRestrictionStateSafe<T>(int moduleId, RestrictionId restrictionId, T defaultValue);

		int GetMaxAllowedConnections(int moduleId, DateTime checkOnDate);

		bool IsServiceStateValid();

		bool IsModulePresent(int moduleId);

		DateTime? GetModuleExpireDateTime(int moduleId);

		[NotNull]
		GetConnectionsResponse GetSingularConnections([NotNull] params int[] moduleIds);

		[NotNull]
		GetConnectionsResponse GetPluralConnection(int moduleId, Guid clientId);

		bool TryReleaseConnections([NotNull] params int[] moduleIds);

		bool TryReleaseConnection(Guid connectionId);

		void TryReleaseObtainedConnections();

		bool IsValidConnectionIdForModule(int moduleId, Guid connectionId);

		[NotNull]
		ConnectionInfo[] GetObtainedConnections();

		void DeleteObtainedConnections([NotNull] ConnectionInfo[] connections);

		void AddObtainedConnections([NotNull] ConnectionInfo[] connections);
	}
}
