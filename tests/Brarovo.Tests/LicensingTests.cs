/*
 * Checks the licence client's fallbacks when no licence service grants connections. It covers the
 * back-office setup, a bare file-cached client, a client that replays refused requests cached by
 * another client in the same folder, and the licence texts built from embedded resources. Each
 * test gets its own temporary folder, and all of them are deleted when xUnit disposes the test
 * class after the test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Brarovo.BackApi.Core;
using Brarovo.Framework.Common;
using Brarovo.Licensing.Client;
using Brarovo.Licensing.Core;
using LicenseServer;
using Xunit;
using Status = Brarovo.Licensing.Client.GetConnectionsResponse.ResponseStatus;

namespace Brarovo.Tests
{
    public class LicensingTests : IDisposable
    {
        /// <summary>
        /// Temporary folders created by this test instance, removed in Dispose with their contents.
        /// </summary>
        private readonly List<string> folders = new List<string>();

        /// <summary>Главный сервис, который отказывает и запоминает, какие подключения у него просили и освобождали.</summary>
        private sealed class RecordingService : IMainLicenseService
        {
            public readonly List<Guid> Asked = new List<Guid>();
            public readonly List<Guid> Released = new List<Guid>();

            public GetConnectionsResponse GetConnections(IEnumerable<Pair<Guid, int>> connectionAndModuleIds)
            {
                var requests = connectionAndModuleIds.ToList();
                Asked.AddRange(requests.Select(p => p.First));
                // Every request is refused as Exceeded, naming the module of the first requested
                // pair as the rejected one.
                return new GetConnectionsResponse(Status.Exceeded, requests[0].Second);
            }

            public void ReleaseConnections(params Guid[] connectionIds) { Released.AddRange(connectionIds); }

            /// <summary>
            /// Never confirms a connection, so nothing can count as already held.
            /// </summary>
            public bool IsValidConnectionIdForModule(int moduleId, Guid connectionId) { return false; }
        }

        private string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "brarovo-licence-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            folders.Add(folder);
            return folder;
        }

        public void Dispose()
        {
            folders.ForEach(f => Directory.Delete(f, true));
        }

        [Fact]
        public void BackOfficeAccessorAndClientGetTheServiceRefusal()
        {
            // The folder starts empty, so the back-office setup has no cached licence to fall back
            // on.
            var client = BackOffice.Program.SetLicenseService(NewFolder());

            Assert.False(LicenseServiceAccessor.CheckExistingConnectionOrGetNew(ModuleId.BackOffice));
            var response = client.GetPluralConnection(ModuleId.FrontOfficeTableService, Guid.NewGuid());
            Assert.Equal(Status.Unlicensed, response.Status);
            Assert.Equal(ModuleId.FrontOfficeTableService, response.RejectedModuleId);
            // Refused requests leave no obtained connections on the client.
            Assert.Empty(client.GetObtainedConnections());
        }

        [Fact]
        public void WithoutServiceAndCachedLicenceTheLocalCheckRefuses()
        {
            // An empty folder without a main service gives the client no licence data to check
            // against.
            var client = LicenseServiceClient.CreateFileCached(NewFolder());

            var response = client.GetSingularConnections(ModuleId.BackOffice);

            Assert.Equal(Status.Unlicensed, response.Status);
            Assert.Equal(ModuleId.BackOffice, response.RejectedModuleId);
            // No main service was set, so the service state is reported invalid.
            Assert.False(client.IsServiceStateValid());
        }

        [Fact]
        public void RefusedRequestsCachedByOneClientAreRetriedByAFreshOneUnderTheSameConnectionIds()
        {
            var folder = NewFolder();
            var first = LicenseServiceClient.CreateFileCached(folder);
            var firstService = new RecordingService();
            first.SetMainLicenseService(firstService);
            // RequestedConnections.lic is written by each refused request; a second write catches the Mono DES slip
            first.GetSingularConnections(ModuleId.Delivery);
            first.GetSingularConnections(ModuleId.BackOffice);

            // The second client reads the same folder and so sees the requests the first one
            // cached.
            var second = LicenseServiceClient.CreateFileCached(folder);
            var secondService = new RecordingService();
            second.SetMainLicenseService(secondService);

            Assert.Equal(Status.Exceeded, second.GetSingularConnections(ModuleId.Delivery, ModuleId.BackOffice).Status);
            // Assert.Equal on the lists compares them item by item, so the second service must be
            // asked for the same connection ids in the same order.
            Assert.Equal(firstService.Asked, secondService.Asked);
            // nothing was obtained, so a release hands nothing back to the service
            Assert.True(second.TryReleaseConnections(ModuleId.Delivery));
            Assert.Empty(secondService.Released);
            Assert.Empty(second.GetObtainedConnections());
        }

        [Fact]
        public void LicenceTextsComeFromTheEmbeddedResources()
        {
            // This accessor gives the client licence information without any cache folder.
            var text = LicenseServiceClient.CreateCustomCached(new NonCachedLicenseInformationAccessor()).GetLicense().ToString();

            Assert.StartsWith("braratroRMS Лицензия v4", text);
            // Owner and organization fields are empty, so each label is followed directly by a
            // line break.
            Assert.Contains("Владелец лицензии         : \r\n", text);
            Assert.Contains("ID организации: \r\n", text);
            // No format placeholder may be left unfilled in the text.
            Assert.DoesNotContain("{0}", text);
            Assert.Equal("BackOffice", ModuleId.GetName(ModuleId.BackOffice));
            Assert.Equal("Максимальное количество подключений", RestrictionId.ConnectionsNumber.GetName());
        }
    }
}
