/*
 * Keeps a cached copy of the license, the per-module restrictions state and the connection
 * bookkeeping for one client, and persists each piece through an ILicenseInformationAccessor. One
 * recursive reader-writer lock guards all of this state. A connection request first reuses a
 * connection already held, then asks the main license service, and grants the connection locally
 * only when the remote call throws. The local grant checks that the module is licensed, that it
 * has not expired and that it is under its connection limit. Module expiry comes from the
 * ExpiredDate or ConnectionsAndExpirations restrictions, and the first time a module is found
 * expired, that fact is written into the restrictions state. Releases clear local connections
 * before remote ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using JetBrains.Annotations;
using log4net;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.XmlSerialization;
using Brarovo.Framework.Data;
using Brarovo.Licensing.Core;
using Brarovo.Licensing.Core.Restrictions;

namespace Brarovo.Licensing.Client
{
	/// <summary>
	/// Client for license service.
	/// </summary>
	public sealed class LicenseServiceClient : ILicenseServiceClient
	{
		private static readonly ILog Log = ((ILoggingFactory)LogFactory.Instance).GetLogger(typeof(LicenseServiceClient));

		/// <summary>
		/// Recursion support is required: write-locked paths call methods that take read or
		/// upgradeable locks (GetObtainedConnections, GetModuleExpireDateTime), and upgradeable
		/// paths enter the write lock through SetRestrictionLocal.
		/// </summary>
		private readonly ReaderWriterLockSlim licenseLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
		/// <summary>
		/// Holds the persistence for every cached piece; each Load reports success as a bool and
		/// fills an out value.
		/// </summary>
		private readonly ILicenseInformationAccessor informationAccessor;

		/// <summary>
		/// Per-module, per-restriction values; a stored ExpiredDate entry marks a module as
		/// expired, and ConnectionsNumber is read as the current count.
		/// </summary>
		private RestrictionsState restrictionsState = new RestrictionsState();
		/// <summary>
		/// Carries the two hashes and ValidTill; it is saved after every change to it.
		/// </summary>
		private LicenseServiceClientState serviceState = new LicenseServiceClientState();

		private IMainLicenseService mainService;
		/// <summary>
		/// Connections granted by the main service, persisted after every add or remove.
		/// </summary>
		private ObtainedConnections obtainedConnectionsFromMainService = new ObtainedConnections();
		/// <summary>
		/// Maps a connection or client id to its module id for connections granted locally; no code
		/// in this class passes it to Save, so it is kept in memory only.
		/// </summary>
		private readonly Dictionary<Guid, int> localObtainedConnections = new Dictionary<Guid, int>();
		/// <summary>
		/// Per-module request ids that are persisted before each remote request and cleared only
		/// after a successful response, so a failed attempt keeps its ids for the next try.
		/// </summary>
		private RequestedConnections requestedConnections = new RequestedConnections();

		/// <summary>
		/// Starts as an empty license until the cache or SetLicenseAndRestrictionsState supplies
		/// one.
		/// </summary>
		private License license = new License();

		/// <summary>
		/// Private so that instances come only from the two factories below.
		/// </summary>
		private LicenseServiceClient([NotNull] ILicenseInformationAccessor informationAccessor)
		{
			if (informationAccessor == null) throw new ArgumentNullException("informationAccessor");

			this.informationAccessor = informationAccessor;
		}

		/// <summary>
		/// Reads the cached state during construction, so the returned client already holds
		/// whatever was last saved in the folder.
		/// </summary>
		[NotNull]
		public static ILicenseServiceClient CreateFileCached([NotNull] string licenseFolder)
		{
			if (licenseFolder == null) throw new ArgumentNullException("licenseFolder");

			var client = new LicenseServiceClient(new LicenseInformationAccessor(licenseFolder));
			client.LoadCachedInfo();
			return client;
		}

		/// <summary>
		/// Does not call LoadCachedInfo, so the client starts with an empty license and default
		/// state until SetLicenseAndRestrictionsState is called.
		/// </summary>
		[NotNull]
		public static ILicenseServiceClient CreateCustomCached([NotNull] ILicenseInformationAccessor informationAccessor)
		{
			if (informationAccessor == null) throw new ArgumentNullException("informationAccessor");
			
			return new LicenseServiceClient(informationAccessor);
		}

		/// <summary>
		/// A hash value of the license data.
		/// </summary>
		public int LicenseHash
		{
			get
			{
				return serviceState.LicenseHash;
			}
		}

		/// <summary>
		/// A hash value of the restrictions state data.
		/// </summary>
		public int RestrictionsStateHash
		{
			get
			{
				return serviceState.RestrictionsStateHash;
			}
		}

		/// <summary>
		/// Registers ConnectionsAndExpirations under that name before any instance exists;
		/// restriction thresholds of that type are cast to it in this class.
		/// </summary>
		static LicenseServiceClient()
		{
			EntitiesRegistryBase.AddType(typeof(ConnectionsAndExpirations), "ConnectionsAndExpirations");
		}

		/// <summary>
		/// Assigned without the lock. While no service is set, the remote calls throw a
		/// NullReferenceException, which the generic catch blocks treat as a failed remote call.
		/// </summary>
		public void SetMainLicenseService(IMainLicenseService svc)
		{
			mainService = svc;
		}

		/// <summary>
		/// Returns license containing only package, module and restriction types.
		/// 
		/// External aspects are omitted.
		/// </summary>
		public License GetLicense()
		{
			using (licenseLock.GetReadLock())
			{
				return LicenseInformationAccessor.Clone(license);
			}
		}

		/// <summary>
		/// The requested and obtained connections fall back to empty collections when they fail to
		/// load. A failure to load the license or the service state stops the load early. The
		/// restrictions state is read only when the loaded service state is still valid, so a cache
		/// whose ValidTill has passed starts with an empty restrictions state. Exceptions are
		/// logged and not rethrown.
		/// </summary>
		private void LoadCachedInfo()
		{
			Log.Debug("Cached state loading started..");
			LicenseServiceClientState loadedServiceState = null;
			License loadedLicense = null;
			bool isStateValid;

			using (licenseLock.GetWriteLock())
			{
				try
				{
					if (!informationAccessor.Load(out requestedConnections))
					{
						requestedConnections = new RequestedConnections();
					}
					Log.DebugFormat("Requested connections: {0}", requestedConnections);

					if (!informationAccessor.Load(out obtainedConnectionsFromMainService))
					{
						obtainedConnectionsFromMainService = new ObtainedConnections();
					}
					Log.DebugFormat("Obtained connections: {0}", obtainedConnectionsFromMainService);

					if (!informationAccessor.Load(out loadedLicense))
					{
						Log.Debug("Cached license loaded failed.");
						return;
					}
					Log.DebugFormat("License loaded: {0}", loadedLicense);

					if (!informationAccessor.Load(out loadedServiceState))
					{
						Log.Debug("Service state loading failed.");
						return;
					}
					Log.DebugFormat("ServiceState loaded: {0}", loadedServiceState);

					isStateValid = IsLicenseServiceStateValid(loadedServiceState);
					Log.DebugFormat("ServiceState: {0}", isStateValid ? "valid" : "expired or locked");
					if (isStateValid)
					{
						if (!informationAccessor.Load(out restrictionsState))
						{
							restrictionsState = new RestrictionsState();
						}
						Log.DebugFormat("RestrictionsState: {0}", restrictionsState);
					}
				}
				catch (Exception ex)
				{
					Log.Error("Unable to load cached license info.", ex);
				}
				finally
				{
					// Runs after an early return or an exception as well: if the license loaded
					// but the state did not, the license is applied and the default service state
					// stays.
					license = loadedLicense ?? license;
					serviceState = loadedServiceState ?? serviceState;

					Log.Debug("Cashed state loaded.");
				}
			}
		}

		/// <summary>
		/// Set new settings to the license. License can be obtained from other source if available.
		/// </summary>
		/// <param name="licenseData">New license data.</param>
		/// <param name="licenseHash">New license hash.</param>
		/// <param name="stateData">New restrictions state data.</param>
		/// <param name="stateHash">New restrictions state hash.</param>
		/// <param name="validTill">New valid till state time.</param>
		public void SetLicenseAndRestrictionsState(string licenseData, int licenseHash, string stateData, int stateHash, DateTime validTill)
		{
			// An empty string leaves that part unchanged. For example, an empty licenseData with
			// non-empty stateData replaces only the restrictions. ValidTill is updated and saved
			// in every case, and the hashes are stored exactly as given, not computed here.
			using (licenseLock.GetWriteLock())
			{
				if (!String.IsNullOrEmpty(licenseData))
				{
					license = Serializer.Deserialize<License>(licenseData, true);
					informationAccessor.Save(license);

					serviceState.LicenseHash = licenseHash;

					Log.DebugFormat("New license obtained. Hash={0} License={1}", licenseHash, license);
				}

				if (!String.IsNullOrEmpty(stateData))
				{
					// State data is a dictionary keyed by Pair, wrapped into a new
					// RestrictionsState that replaces any local expiry markers.
					var chunks = Serializer.Deserialize<Dictionary<Pair, object>>(stateData, true);
					restrictionsState = new RestrictionsState(chunks);
					informationAccessor.Save(restrictionsState);

					serviceState.RestrictionsStateHash = stateHash;

					Log.DebugFormat("New restrictions state obtained. Hash={0} Restrictions={1}", stateHash, restrictionsState);
				}

				serviceState.ValidTill = validTill;
				informationAccessor.Save(serviceState);
			}
		}

		/// <summary>
		/// Compared against local time; a ValidTill equal to the current time already counts as
		/// invalid.
		/// </summary>
		private static bool IsLicenseServiceStateValid([NotNull] LicenseServiceClientState state)
		{
			return state.ValidTill > DateTime.Now;
		}

		/// <summary>
		/// Checks in license service state available and still valid.
		/// </summary>
		/// <returns>Check result.</returns>
		public bool IsServiceStateValid()
		{
			using (licenseLock.GetReadLock())
			{
				return IsLicenseServiceStateValid(serviceState);
			}
		}

		private bool IsRestrictionsStateHasModuleExpiration(int moduleId)
		{
			return restrictionsState.IsStatePresent(moduleId, RestrictionId.ExpiredDate);
		}

		/// <summary>
		/// Returns null if the module is already marked expired. If checkOnDate is past the
		/// threshold, it marks the module expired and returns null. Otherwise it returns the
		/// threshold. For example, a threshold at 12:00 checked at 13:00 writes the marker. After
		/// that the module stays expired even if a later threshold arrives, until the restrictions
		/// state is replaced.
		/// </summary>
		private DateTime? IsModuleExpireDateTimeFromRestrictionsState(int moduleId, DateTime checkOnDate, DateTime threshold)
		{
			if (IsRestrictionsStateHasModuleExpiration(moduleId))
			{
				Log.DebugFormat("Already expired: {0}", moduleId);
				return null;
			}

			if (checkOnDate > threshold)
			{
				Log.DebugFormat("First time expired {0}={1}", moduleId, checkOnDate);
				SetModuleExpiredLocal(moduleId, checkOnDate);
				return null;
			}

			return threshold;
		}

		private DateTime? GetModuleExpireDateTimeByExpiredDateRestriction(int moduleId, DateTime checkOnDate)
		{
			// The default equals checkOnDate, so a missing restriction would give a threshold that
			// is not past and return checkOnDate; the caller invokes this only when ExpiredDate is
			// present.
			var threshold = GetRestrictionThresholdSafe(moduleId, RestrictionId.ExpiredDate, checkOnDate);
			return IsModuleExpireDateTimeFromRestrictionsState(moduleId, checkOnDate, threshold);
		}

		/// <summary>
		/// Throws if the restriction is absent. It takes the first entry in list order whose To is
		/// null or To plus one day is not before checkOnDate; From is ignored. An entry ending at
		/// midnight therefore still matches until the next midnight. The result is that To, or
		/// MaxValue for an open end. If no entry matches, the module is marked expired and null is
		/// returned.
		/// </summary>
		private DateTime? GetModuleExpireDateTimeByConnectionsAndExpirationsdDateRestriction(int moduleId, DateTime checkOnDate)
		{
			Restriction restriction;
			if (!license.TryGetRestriction(moduleId, RestrictionId.ConnectionsAndExpirations, out restriction))
			{
				throw new BrarovoException("Restriction 'ConnectionsAndExpirations' must be present.");
			}
			var restrictions = ((ConnectionsAndExpirations)restriction.Threshold).List;
			ConnectionsAndExpirationsRestriction pitchingRestriction = null;
			foreach (var currentRestriction in restrictions)
			{
				if (pitchingRestriction == null && (currentRestriction.To == null || currentRestriction.To.Value.AddDays(1) >= checkOnDate))
				{
					pitchingRestriction = currentRestriction;
				}
			}

			// An expiry marker already in the state wins over any matching entry.
			var isNeedStateWrite = IsRestrictionsStateHasModuleExpiration(moduleId);
			if (isNeedStateWrite)
			{
				return null;
			}

			if (pitchingRestriction != null)
			{
				return pitchingRestriction.To ?? DateTime.MaxValue;
			}

			SetRestrictionLocal(moduleId, RestrictionId.ExpiredDate, checkOnDate);
			return null;
		}

		/// <summary>
		/// Returns null when the module is absent and MaxValue when it has neither date
		/// restriction. When both restrictions are present, ExpiredDate takes precedence.
		/// </summary>
		private DateTime? GetModuleExpireDateTimeInternal(int moduleId, DateTime checkOnDate)
		{
			if (!license.IsModulePresent(moduleId))
			{
				return null;
			}

			var isExpiredDateRestrictionPresent = license.IsRestrictionPresent(moduleId, RestrictionId.ExpiredDate);
			var isConnectionsAndExpirationsRestrictionPresent = license.IsRestrictionPresent(moduleId, RestrictionId.ConnectionsAndExpirations);

			if (!isExpiredDateRestrictionPresent && !isConnectionsAndExpirationsRestrictionPresent)
			{
				return DateTime.MaxValue;
			}

			return isExpiredDateRestrictionPresent
								? GetModuleExpireDateTimeByExpiredDateRestriction(moduleId, checkOnDate)
								: GetModuleExpireDateTimeByConnectionsAndExpirationsdDateRestriction(moduleId, checkOnDate);
		}

		/// <summary>
		/// Return module license expire state using <see cref="RestrictionId.ExpiredDate"/> restriction.
		/// </summary>
		/// <param name="moduleId">Identifier of the module.</param>
		/// <returns>
		/// <see langword="null"/> if the module is not present in license 
		/// or if expire date time restriction present and expired. Otherwise 
		/// expire date time.
		/// </returns>
		public DateTime? GetModuleExpireDateTime(int moduleId)
		{
			//We cannot lock read with upgrade - there are anti-patterns in others.
			using (licenseLock.GetUpgradeableReadLock())
			{
				// Upgradeable because the internal path may write an expiry marker through
				// SetRestrictionLocal. Only one thread can hold the upgradeable lock at a time, so
				// concurrent calls run one after another.
				return GetModuleExpireDateTimeInternal(moduleId, DateTime.Now);
			}
		}
		
		/// <summary>
		/// Throws InvalidCastException when the stored threshold is not a T.
		/// </summary>
		private T GetRestrictionThresholdSafe<T>(int moduleId, RestrictionId restrictionId, T defaultValue)
		{
			Restriction restriction;

			using (licenseLock.GetReadLock())
			{
				return license.TryGetRestriction(moduleId, restrictionId, out restriction) ? (T)restriction.Threshold : defaultValue;
			}
		}

		public T GetRestrictionStateSafe<T>(int moduleId, RestrictionId restrictionId, T defaultValue)
		{
			using (licenseLock.GetReadLock())
			{
				return restrictionsState.GetStateSafe(moduleId, restrictionId, defaultValue);
			}
		}

		/// <summary>
		/// Returns whether module with given id is present in licensed modules.
		/// </summary>
		/// <returns>True iff module with given id is present in licensed modules.</returns>
		public bool IsModulePresent(int moduleId)
		{
			using (licenseLock.GetReadLock())
			{
				return license.IsModulePresent(moduleId);
			}
		}

		/// <summary>
		/// Obtains connections for given modules.
		/// </summary>
		/// <param name="moduleIds">ModuleIds of modules.</param>
		/// <returns>
		/// Result of operation.
		/// </returns>
		[NotNull]
		public GetConnectionsResponse GetSingularConnections([NotNull] params int[] moduleIds)
		{
			// The join is against GetObtainedConnections, so both remote and local connections
			// count as existing. When the join yields as many matches as ids were passed, nothing
			// is requested.
			if (moduleIds == null) throw new ArgumentNullException("moduleIds");
			if (moduleIds.Length == 0) throw new ArgumentException("Module ids sequence is empty.", "moduleIds");

			Func<IEnumerable<int>, String> idsToStr =
				ids => ids.Select(id => id.ToString()).Join(", ");

			using (licenseLock.GetUpgradeableReadLock())
			{
				//Calculate existing connections
				var existsConnectionIndexesQuery =
					from i in moduleIds
					join p in GetObtainedConnections()
						on i equals p.ModuleId
							select i;
				var existsConnectionModuleIds = existsConnectionIndexesQuery.ToList();
				if (existsConnectionModuleIds.Count == moduleIds.Length)
				{
					Log.DebugFormat("Using existing connections for modules {0}", idsToStr(moduleIds));
					return new GetConnectionsResponse(GetConnectionsResponse.ResponseStatus.Success, null);
				}

				// Except also drops duplicate ids; for example {3, 5, 5} with module 3 held leaves
				// {5}.
				var newIdsSequence = moduleIds.Except(existsConnectionModuleIds).ToList();
				if (existsConnectionModuleIds.Count == 0)
				{
					Log.DebugFormat("Acquiring new connections for modules {0}", idsToStr(newIdsSequence));
				}
				else
				{
					Log.DebugFormat(
						"Acquiring new connections for modules {0}, using existing connections for module {1}",
						idsToStr(newIdsSequence),
						idsToStr(existsConnectionModuleIds));
				}
				// Upgrades from the upgradeable lock. Each pair holds the request id for a module,
				// and that id becomes the connection id if the service grants it.
				using (licenseLock.GetWriteLock())
				{
					var requests = newIdsSequence
						.Select(id => Tuples.Pair(requestedConnections.GetRequestedOrRequestNew(id), id))
						.ToArray();

					// Saved before the remote call, so the pending ids are persisted whatever the
					// outcome.
					SaveRequestedConnections();

					var response = TryCreateRemoteConnections(requests);
					if (response != null && response.Status == GetConnectionsResponse.ResponseStatus.Success)
					{
						foreach (var moduleId in newIdsSequence)
						{
							requestedConnections.ResetRequested(moduleId);
						}
						SaveRequestedConnections();
					}
					// Only a thrown remote call (null) falls back to local granting; a non-success
					// remote status is returned as is.
					return response ?? CreateLocalConnections(requests);
				}
			}
		}

		/// <summary>
		/// Obtains connection for given module and client id.
		/// </summary>
		/// <param name="moduleId">Module id.</param>
		/// <param name="clientId">Client id.</param>
		/// <returns>
		/// Result of operation of <see cref="GetConnectionsResponse"/> type.
		/// </returns>
		[NotNull]
		public GetConnectionsResponse GetPluralConnection(int moduleId, Guid clientId)
		{
			// The client id serves as the connection id. A local hit needs the same module: a
			// client holding a local connection for another module falls through, and a local
			// grant then overwrites its mapping.
			int currentModuleId;
			using (licenseLock.GetUpgradeableReadLock())
			{
				if (localObtainedConnections.TryGetValue(clientId, out currentModuleId) &&
					currentModuleId == moduleId)
				{
					Log.DebugFormat("Using existing local connection for module {0} and client {1}", moduleId, clientId);
					return new GetConnectionsResponse(GetConnectionsResponse.ResponseStatus.Success, null);
				}

				var obtainedConnection = obtainedConnectionsFromMainService.TryGet(moduleId, clientId);
				if (obtainedConnection != null)
				{
					Log.DebugFormat("Using existing connection for module {0} and client {1}", moduleId, clientId);
					return new GetConnectionsResponse(GetConnectionsResponse.ResponseStatus.Success, null);
				}

				Log.DebugFormat("Acquiring new connection for module {0} and client {1}", moduleId, clientId);
				using (licenseLock.GetWriteLock())
				{
					var remoteServiceRequest = new[] { Tuples.Pair(clientId, moduleId) };
					return TryCreateRemoteConnections(remoteServiceRequest) ?? CreateLocalConnections(remoteServiceRequest);
				}
			}
		}

		/// <summary>
		/// Returns null only when the call throws. On Success, each pair is cached as an
		/// ObtainedConnection whose id is the request id and then persisted. A non-success response
		/// is returned without caching. Both callers hold the write lock.
		/// </summary>
		[CanBeNull]
		private GetConnectionsResponse TryCreateRemoteConnections(ICollection<Pair<Guid, int>> requests)
		{
			try
			{
				var response = mainService.GetConnections(requests);

				Log.DebugFormat("Connection obtained from remote service: {0}", response);
				if (response.Status == GetConnectionsResponse.ResponseStatus.Success)
				{
					obtainedConnectionsFromMainService
						.AddRange(requests.Select(x => new ObtainedConnection(x.Second, x.First)));
					SaveObtainedConnection();
					Log.DebugFormat("Saved to local cache. New state: {0}", GetObtainedConnections());
				}
				return response;
			}
			catch (BrarovoException ex)
			{
				Log.WarnFormat("Remote call failed ({0}). Try get from local.", ex.Message);
				return null;
			}
			catch (Exception ex)
			{
				// Failures wrapping a WebException are logged as warnings and other failures as
				// errors; both lead to the local fallback.
				if (ex.InnerException is System.Net.WebException)
				{
					Log.WarnFormat("Remote call failed ({0}). Try get from local.", ex.Message);
				}
				else
				{
					Log.Error("Remote call failed. Try get from local.", ex);
				}
				return null;
			}
		}

		/// <summary>
		/// Returns maximal allowed connections for given module on given date.
		/// </summary>
		/// <param name="moduleId">Module id.</param>
		/// <param name="checkOnDate">Date for check.</param>
		/// <returns>
		/// Maximal allowed connections for given module on given date.
		/// </returns>
		public int GetMaxAllowedConnections(int moduleId, DateTime checkOnDate)
		{
			Restriction restriction;
			return license.TryGetRestriction(moduleId, RestrictionId.ConnectionsAndExpirations, out restriction)
				? ((ConnectionsAndExpirations)restriction.Threshold).List
					.Where(cae =>
						(cae.From == null || cae.From <= checkOnDate) && (cae.To == null || cae.To >= checkOnDate))
					.Sum(cae => cae.ConnectionsCount)
				: 0;
		}

		/// <summary>
		/// Creates local connections
		/// </summary>
		/// <param name="requests">For which newly obtained connection was created.</param>
		/// <returns>Result of operation.</returns>
		[NotNull]
		private GetConnectionsResponse CreateLocalConnections(ICollection<Pair<Guid, int>> requests)
		{
			// One timestamp is used for the limit checks; the expiry check reads the current time
			// on its own.
			var checkOnDate = DateTime.Now;
			// Casting to int? makes "no match" null rather than 0, so module id 0 can still be
			// reported.
			Func<Func<int, bool>, int?> findWithPredicate =
				filter =>
					requests.Select(p => p.Second).Where(filter).Cast<int?>().FirstOrDefault();

			var unlicensedModuleId = findWithPredicate(moduleId => !license.IsModulePresent(moduleId));
			if (unlicensedModuleId != null)
			{
				Log.Warn("Can't get connection. Module not licensed: " + unlicensedModuleId.Value);
				return new GetConnectionsResponse(
					GetConnectionsResponse.ResponseStatus.Unlicensed,
					unlicensedModuleId.Value);
			}
			// Calls the public method while the write lock is held (allowed by recursion); the
			// call may also write an expiry marker as a side effect.
			var expiredModuleId = findWithPredicate(moduleId => GetModuleExpireDateTime(moduleId) == null);
			if (expiredModuleId != null)
			{
				Log.Warn("Can't get connection. Module expired: " + expiredModuleId.Value);
				return new GetConnectionsResponse(
					GetConnectionsResponse.ResponseStatus.Expired,
					expiredModuleId.Value);
			}
			// The first module at or over its limit fails the whole request. With no
			// ConnectionsAndExpirations restriction the limit is 0, so a stored count of 0 already
			// returns Exceeded.
			foreach(var moduleId in requests.Select(p => p.Second).Distinct())
			{
				var limitValue = GetMaxAllowedConnections(moduleId, checkOnDate);
				var currentValue = restrictionsState.GetStateSafe(moduleId, RestrictionId.ConnectionsNumber, 0);
				if(currentValue >= limitValue)
				{
					Log.Warn(String.Format("Can't get connection for module '{0}'. Connection limit ({1}) is exceeded.", moduleId, limitValue));
					return new GetConnectionsResponse(
						GetConnectionsResponse.ResponseStatus.Exceeded,
						moduleId);
				}
			}
			// Requests are granted only after every check passes, so a failed request adds no
			// entries.
			foreach(var pair in requests)
			{
				localObtainedConnections[pair.First] = pair.Second;
			}
			return new GetConnectionsResponse(
				GetConnectionsResponse.ResponseStatus.Success,
				null);
		}

		/// <summary>
		/// Ids not cached as remote connections are skipped, and the method returns quietly when
		/// none remain. The remote release happens before the cache removal, so if the service
		/// throws, the cache keeps the connections and the exception reaches the caller.
		/// </summary>
		private void ReleaseRemoteConnections([NotNull] params Guid[] connectionIds)
		{
			if (connectionIds == null) throw new ArgumentNullException("connectionIds");
			if (connectionIds.Length == 0) throw new ArgumentException("Connection ids is empty.", "connectionIds");

			Log.DebugFormat("Try release connections {0}", connectionIds.Select(c => c.ToString()).Join(", "));

			var existsConnections = connectionIds.Select(obtainedConnectionsFromMainService.TryGet)
				.Where(obtainedConnection => obtainedConnection != null)
				.ToList();
			if (existsConnections.Count == 0)
			{
				return;
			}

			Log.DebugFormat("Existing connections: {0}", DumpConnections(existsConnections));

			Log.Debug("Release remote..");

			mainService.ReleaseConnections(existsConnections.Select(c => c.ConnectionId).ToArray());

			Log.Debug("Remove from local cache..");

			obtainedConnectionsFromMainService.RemoveRange(existsConnections);
			SaveObtainedConnection();

			Log.DebugFormat("New obtained connections state: {0}", GetObtainedConnections());
		}

		/// <summary>
		/// Tries to release connection.
		/// </summary>
		/// <param name="connectionId">ConnectionId id.</param>
		/// <returns>
		/// True iff connection released.
		/// </returns>
		public bool TryReleaseConnection(Guid connectionId)
		{
			// A local id is removed without any remote call. Otherwise the result is true even
			// when the id was not held remotely; false means the remote release threw.
			using (licenseLock.GetWriteLock())
			{
				//Try release local connection
				if (localObtainedConnections.ContainsKey(connectionId))
				{
					localObtainedConnections.Remove(connectionId);
					Log.DebugFormat("Released local connection {0}", connectionId);
					return true;
				}

				//Release remote connection
				try
				{
					ReleaseRemoteConnections(connectionId);
					return true;
				}
				catch (BrarovoException ex)
				{
					Log.WarnFormat("Can not release connections. {0}", ex.Message);
					return false;
				}
				catch (Exception ex)
				{
					if (ex.InnerException is System.Net.WebException)
					{
						Log.WarnFormat("Can not release connections. {0}", ex.InnerException.Message);
					}
					else
					{
						Log.Error("Can not release connections.", ex);
					}
					return false;
				}
			}
		}

		/// <summary>
		/// Tries to release connections for given modules.
		/// </summary>
		/// <param name="moduleIds">ConnectionId moduleIds.</param>
		/// <returns>
		/// True iff any connection released.
		/// </returns>
		public bool TryReleaseConnections([NotNull] params int[] moduleIds)
		{
			// Removes every local connection whose module is listed. For example, {1, 2} with
			// module 1 held locally leaves {2} for the remote step, and an empty remainder returns
			// true at once.
			if (moduleIds == null) throw new ArgumentNullException("moduleIds");
			if (moduleIds.Length == 0) throw new ArgumentException("Module ids sequence is empty.", "moduleIds");

			using (licenseLock.GetWriteLock())
			{
				//Release local connections
				var localConnectionToRemoveQuery =
					from i in moduleIds
					join p in localObtainedConnections
						on i equals p.Value
							select p;
				var localConnectionToRemove = localConnectionToRemoveQuery.ToList();
				if (localConnectionToRemove.Count > 0)
				{
					foreach (var pair in localConnectionToRemove)
					{
						localObtainedConnections.Remove(pair.Key);
					}

					moduleIds = moduleIds.Except(localConnectionToRemove.Select(pair => pair.Value)).ToArray();

					Log.DebugFormat("Release local connections {0}", localConnectionToRemove.Select(x => x.ToString()).Join(", "));
					if (moduleIds.Length == 0)
					{
						return true;
					}
				}

				//Release remote connections
				try
				{
					// Yields at most one connection id per module, whichever TryGet returns.
					var connectionIdsQuery =
						from moduleId in moduleIds
						select obtainedConnectionsFromMainService.TryGet(moduleId)
						into obtainedConnection
						where obtainedConnection != null
						select obtainedConnection.ConnectionId;

					var connectionIds = connectionIdsQuery.ToArray();
					if (connectionIds.Length == 0)
					{
						return true;
					}

					ReleaseRemoteConnections(connectionIds);
					return true;
				}
				catch (BrarovoException ex)
				{
					Log.WarnFormat("Can not release connections. {0}", ex.Message);
					return false;
				}
				catch (Exception ex)
				{
					if (ex.InnerException is System.Net.WebException)
					{
						Log.WarnFormat("Can not release connections. {0}", ex.InnerException.Message);
					}
					else
					{
						Log.Error("Can not release connections.", ex);
					}
					return false;
				}
			}
		}

		/// <summary>
		/// Tries to release obtained connections.
		/// </summary>
		public void TryReleaseObtainedConnections()
		{
			// Local connections are cleared before the remote attempt, so they are gone even if
			// the remote release fails. Failures are logged and not rethrown.
			using (licenseLock.GetWriteLock())
			{
				localObtainedConnections.Clear();

				try
				{
					var existingConnections = obtainedConnectionsFromMainService.GetConnections().ToArray();
					if (existingConnections.Length == 0)
					{
						return;
					}

					ReleaseRemoteConnections(existingConnections.Select(info => info.ConnectionId).ToArray());
				}
				catch (BrarovoException ex)
				{
					Log.WarnFormat("Can not release connections. {0}", ex.Message);
				}
				catch (Exception ex)
				{
					if (ex.InnerException is System.Net.WebException)
					{
						Log.WarnFormat("Can not release connections. {0}", ex.InnerException.Message);
					}
					else
					{
						Log.Error("Can not release connections.", ex);
					}
				}
			}
		}

		/// <summary>
		/// Deletes existing connections from cache
		/// </summary>
		/// <param name="connections">Collection of pair {module id, session id}</param>
		public void DeleteObtainedConnections([NotNull] ConnectionInfo[] connections)
		{
			// Changes only the cache and makes no remote call. Remote entries must match both the
			// module and the connection id, and the cache is saved only when something was
			// removed.
			if (connections == null) throw new ArgumentNullException("connections");
			if (connections.Length == 0) throw new ArgumentException("Connection ids is empty.", "connections");

			using (licenseLock.GetWriteLock())
			{
				foreach (var pair in connections.Where(connection => connection.IsLocal))
				{
					localObtainedConnections.Remove(pair.ConnectionId);
				}

				var existingConnections = connections
					.Where(connection => !connection.IsLocal)
					.Select(pair => obtainedConnectionsFromMainService.TryGet(pair.ModuleId, pair.ConnectionId))
					.Where(existingConnection => existingConnection != null)
					.ToList();
				if (existingConnections.Count == 0)
				{
					return;
				}

				Log.Debug("Remove from local cache..");

				obtainedConnectionsFromMainService.RemoveRange(existingConnections);
				SaveObtainedConnection();
			}
		}

		/// <summary>
		/// Adds exsiting connections to cache
		/// </summary>
		/// <param name="connections">Collection of pair {module id, session id}</param>
		public void AddObtainedConnections([NotNull] ConnectionInfo[] connections)
		{
			// Local entries overwrite any existing mapping for the id. Remote entries already
			// cached under the same module and id are left out, and nothing is saved when none
			// remain.
			if (connections == null) throw new ArgumentNullException("connections");
			if (connections.Length == 0) throw new ArgumentException("Connection ids is empty.", "connections");

			using (licenseLock.GetWriteLock())
			{
				foreach (var pair in connections.Where(connection => connection.IsLocal))
				{
					localObtainedConnections[pair.ConnectionId] = pair.ModuleId;
				}

				var connectionsToAdd = connections
					.Where(connection => !connection.IsLocal && obtainedConnectionsFromMainService.TryGet(connection.ModuleId, connection.ConnectionId) == null)
					.Select(connection => new ObtainedConnection(connection.ModuleId, connection.ConnectionId))
					.ToList();
				if (connectionsToAdd.Count == 0)
				{
					return;
				}

				obtainedConnectionsFromMainService.AddRange(connectionsToAdd);
				SaveObtainedConnection();
			}
		}

		/// <summary>
		/// Returns whether given id is valid id for given modile.
		/// </summary>
		/// <param name="moduleId">ConnectionId moduleId.</param>
		/// <param name="connectionId">Connection id.</param>
		/// <returns>
		/// True if session with given id valid for given module.
		/// </returns>
		public bool IsValidConnectionIdForModule(int moduleId, Guid connectionId)
		{
			// Takes no lock and starts from true, so any exception from the remote check,
			// including an unset service, yields true.
			var response = true;
			try
			{
				Log.DebugFormat("Try check connection on main service. ConnectionId={0} ModuleId={1}", connectionId, moduleId);
				response = mainService.IsValidConnectionIdForModule(moduleId, connectionId);
			}
			catch (Exception ex)
			{
				Log.Error("Check failed.", ex);
			}
			Log.DebugFormat("Connection is valid: {0}", response);
			return response;
		}

		/// <summary>
		/// Obtains existing connections
		/// </summary>
		[NotNull]
		public ConnectionInfo[] GetObtainedConnections()
		{
			// Returns a snapshot array: remote connections first (IsLocal false), then local ones
			// (IsLocal true).
			using (licenseLock.GetReadLock())
			{
				return
					obtainedConnectionsFromMainService.GetConnections()
						.Select(obtainedConnection =>
							new ConnectionInfo(obtainedConnection.ModuleId, obtainedConnection.ConnectionId, false))
						.Concat(
							localObtainedConnections
								.Select(x => new ConnectionInfo(x.Value, x.Key, true)))
						.ToArray();
			}
		}

		/// <summary>
		/// After a local change the hash is set to 0, so RestrictionsStateHash no longer reports
		/// the hash of the state last received. Callers already hold the upgradeable or write lock.
		/// </summary>
		private void SetRestrictionLocal(int moduleId, RestrictionId restrictionId, object value)
		{
			using (licenseLock.GetWriteLock())
			{
				Log.DebugFormat("Set local restriction and reset hash. [{0}, {1}]={2}", moduleId, restrictionId, value);
				restrictionsState.PutState(moduleId, restrictionId, value);
				informationAccessor.Save(restrictionsState);
				serviceState.RestrictionsStateHash = 0;
				informationAccessor.Save(serviceState);
			}
		}

		private void SetModuleExpiredLocal(int moduleId, DateTime value)
		{
			SetRestrictionLocal(moduleId, RestrictionId.ExpiredDate, value);
		}

		private void SaveObtainedConnection()
		{
			informationAccessor.Save(obtainedConnectionsFromMainService);
		}

		private void SaveRequestedConnections()
		{
			informationAccessor.Save(requestedConnections);
		}

		[NotNull]
		[Pure]
		private string DumpConnections([NotNull, InstantHandle] IEnumerable<ObtainedConnection> connections)
		{
			return DumpConnections(
				connections
					.Select(obtainedConnection =>
						new ConnectionInfo(obtainedConnection.ModuleId, obtainedConnection.ConnectionId, false)));
		}

		/// <summary>
		/// Formats each connection as "(module, id)", adding ", Local" for local ones, joined with
		/// commas.
		/// </summary>
		[NotNull]
		[Pure]
		private string DumpConnections([NotNull, InstantHandle] IEnumerable<ConnectionInfo> connections)
		{
			return connections.Select(c =>
				String.Format("({0}, {1}{2})", c.ModuleId, c.ConnectionId, c.IsLocal ? ", Local" : String.Empty))
				.Join(", ");
		}
	}
}
