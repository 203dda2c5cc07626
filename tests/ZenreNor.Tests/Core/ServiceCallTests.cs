using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Cache.Has;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Encryption;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Allergy.Contracts;

namespace ZenreNor.Tests.Core
{
    /// <summary>Reads a patient's allergy summary; the patient number is the cache input. Counts how often it really runs.</summary>
    public class AllergySummaryDefinition : HasServiceCallDefinition<IAllergyServiceAsync, string>, ISupportsCache
    {
        public static int Runs;
        private readonly string _patient;

        public AllergySummaryDefinition(string patient) => _patient = patient;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.User;

        IEnumerable<CacheInput> ISupportsCache.Inputs { get { yield return CacheInput.For("Patient", _patient); } }

        protected override Task<string> ExecuteCallAsync(ServiceCallContext context) =>
            Task.FromResult(_patient + ": latex (run " + Interlocked.Increment(ref Runs) + ")");
    }

    /// <summary>The same read, marked to run live even when the app works offline.</summary>
    public sealed class LiveAllergySummaryDefinition : AllergySummaryDefinition, IPerformLiveCallDuringOfflineMode
    {
        public LiveAllergySummaryDefinition(string patient) : base(patient) { }
    }

    /// <summary>The same read while the server offers it (<see cref="Offered"/>) or not, as a server that is down for a while.</summary>
    public sealed class SometimesOfferedAllergySummaryDefinition : AllergySummaryDefinition
    {
        public static bool Offered;

        public SometimesOfferedAllergySummaryDefinition(string patient) : base(patient) { }

        private protected override Task<CallAvailability> InternalIsAvailableAsync() =>
            Task.FromResult(new CallAvailability { CallSucceeded = true, IsAvailable = Offered });
    }

    /// <summary>Records an allergy for a patient (a write); its inputs are its constructor arguments, as the upload queue needs.</summary>
    public sealed class RecordAllergyDefinition : HasServiceCallDefinition<IAllergyServiceAsync>, ISupportsCache
    {
        public static int Runs;

        public RecordAllergyDefinition(string patient, string allergy) { Patient = patient; Allergy = allergy; }

        public string Patient { get; }
        public string Allergy { get; }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.User;

        IEnumerable<CacheInput> ISupportsCache.Inputs => new CacheInput[] { CacheInput.For("Patient", Patient), CacheInput.For("Allergy", Allergy) };

        protected override Task ExecuteCallAsync(ServiceCallContext context) { Interlocked.Increment(ref Runs); return Task.CompletedTask; }
    }

    /// <summary>A module's download job: reads the summaries of some patients in the download context (online, with cache).</summary>
    public sealed class AllergyDownloadBatch : HasDownloadBatch
    {
        private readonly string[] _patients;

        public AllergyDownloadBatch(params string[] patients) => _patients = patients;

        protected override async Task DownloadAsync(IRepositoryService repositoryService, DownloadSettings settings, IProgress<DataSynchronizationState> progress, CancellationTokenSource cancellationTokenSource)
        {
            foreach (string patient in _patients)
                await SetContext(ServiceCallerFactory.Default.CreateServiceCaller(new AllergySummaryDefinition(patient)), CreateContext()).ExecuteAsync();
        }
    }

    /// <summary>
    /// Service callers made by <see cref="ServiceCallerFactory"/>: online they run the definition live; a download job stores
    /// results in the HAS download cache under the definition's cache inputs; offline, reads come from that cache and writes
    /// go to the upload queue.
    /// </summary>
    [Collection(CoreApp.Collection)]
    public sealed class ServiceCallTests : IDisposable
    {
        public ServiceCallTests() => CoreApp.EnsureStarted();

        public void Dispose() => CoreApp.SetOffline(false);

        private static async Task<string> ReadAsync(IServiceCallDefinition<string> definition)
        {
            var caller = ServiceCallerFactory.Default.CreateServiceCaller(definition);
            var result = await caller.ExecuteAsync();
            Assert.Null(((ServiceCaller<string>)caller).LastKnownError);
            return result.Result;
        }

        [Fact]
        public async Task OnlineReadRunsLive()
        {
            int runs = AllergySummaryDefinition.Runs;

            Assert.Equal("P-100: latex (run " + (runs + 1) + ")", await ReadAsync(new AllergySummaryDefinition("P-100")));
            Assert.Equal("P-100: latex (run " + (runs + 2) + ")", await ReadAsync(new AllergySummaryDefinition("P-100")));
        }

        [Fact]
        public async Task AListIsAvailableAgainWhenItsReadIsOfferedAgain()
        {
            var provider = DataProvider.CreateWithServiceCallerStatus(ServiceCallerFactory.Default.CreateServiceCaller(new SometimesOfferedAllergySummaryDefinition("P-150")));

            SometimesOfferedAllergySummaryDefinition.Offered = false;
            await provider.GetInternalExecuteTask(null);
            bool whileNotOffered = provider.IsAvailable;
            SometimesOfferedAllergySummaryDefinition.Offered = true;
            await provider.GetInternalExecuteTask(null);

            Assert.False(whileNotOffered);
            Assert.True(provider.IsAvailable);
        }

        [Fact]
        public async Task OfflineReadIsServedFromTheDownloadForTheSameInputsOnly()
        {
            await ((IDownloadBatch)new AllergyDownloadBatch("P-200")).DownloadAsync(null, null, null, null);
            int runs = AllergySummaryDefinition.Runs;

            CoreApp.SetOffline(true);

            Assert.Equal("P-200: latex (run " + runs + ")", await ReadAsync(new AllergySummaryDefinition("P-200")));
            Assert.Null(await ReadAsync(new AllergySummaryDefinition("P-201")));
            Assert.Equal(runs, AllergySummaryDefinition.Runs);
        }

        [Fact]
        public async Task OfflineCallMarkedLiveStillRunsLive()
        {
            CoreApp.SetOffline(true);
            int runs = AllergySummaryDefinition.Runs;

            Assert.Equal("P-300: latex (run " + (runs + 1) + ")", await ReadAsync(new LiveAllergySummaryDefinition("P-300")));
        }

        [Fact]
        public async Task OfflineWriteIsQueuedForUploadInsteadOfSent()
        {
            var upload = ServiceLocator.Default.GetService<ICacheService>().Upload;
            int runs = RecordAllergyDefinition.Runs;
            CoreApp.SetOffline(true);
            // An added upload starts the background upload at once, which would send the queued write while this test reads the
            // queue: the upload service pauses as after a failed upload (its grace period).
            var uploader = ServiceLocator.Default.GetService(typeof(ServiceLocator).Assembly.GetType("ZenreNor.Mobile.Core.Data.Cache.IUploadService", true));
            var lastFailure = uploader.GetType().GetField("_timeOfLastUploadFailure", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            lastFailure.SetValue(uploader, DateTime.Now);

            var result = await ServiceCallerFactory.Default.CreateServiceCaller(new RecordAllergyDefinition("P-400", "penicillin")).ExecuteAsync();

            Assert.True(result.DidExecute);
            Assert.Equal(runs, RecordAllergyDefinition.Runs);
            var queued = (await upload.GetAllAsync()).Where(c => c.CallDefinitionType == typeof(RecordAllergyDefinition).AssemblyQualifiedName).ToList();
            var replay = (RecordAllergyDefinition)await upload.CreateDefinitionAsync(Assert.Single(queued));
            Assert.Equal(("P-400", "penicillin"), (replay.Patient, replay.Allergy));
            lastFailure.SetValue(uploader, null);
        }

        [Fact]
        public async Task CacheEntriesEncryptedTogetherBeforeTheCacheHasAKeyAllReadBack()
        {
            var encryption = new EncryptionService();
            var settings = new EncryptionKeyStorageSettings("CacheKey" + Guid.NewGuid().ToString("N"), EncryptionKeyCachingStrategy.RemoveFromCacheOnAppTermination, StorageScope.CreateForApp());

            var entries = await Task.WhenAll(Enumerable.Range(0, 8).Select(i => Task.Run(() => encryption.EncryptStringAsync("entry " + i, settings))));

            for (int i = 0; i < entries.Length; i++)
                Assert.Equal("entry " + i, await encryption.DecryptStringAsync(entries[i], settings));
        }
    }
}
