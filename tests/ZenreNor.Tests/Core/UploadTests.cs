/*
 * Tests the upload scheduler and the log batch that LogService builds, reaching private fields by
 * reflection where the public API gives no handle. The first test queues a service caller whose
 * private _context was cleared, uploads, and checks that it gained a context and ran once. The
 * second hooks the SQLite tracer to add a log row just before the batch's delete runs, then checks
 * that only the row read into the batch is gone.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using SQLite;
using Xunit;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Logging;
using ZenreNor.Mobile.Core.Logging.Cache;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Tests.Core
{
    /// <summary>The upload scheduler's run and the log batch it asks <see cref="LogService"/> for.</summary>
    [Collection(CoreApp.Collection)]
    public sealed class UploadTests
    {
        /// <summary>
        /// Every test needs the shared core started; sharing the collection keeps these tests from
        /// running in parallel with the collection's other tests.
        /// </summary>
        public UploadTests() => CoreApp.EnsureStarted();

        /// <summary>
        /// Reads a private instance field by name; if the field does not exist, GetField returns
        /// null and the call throws.
        /// </summary>
        private static object Field(object owner, string name) =>
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        [Fact]
        public async Task AQueuedCallWithoutAContextGetsOneAndRuns()
        {
            var scheduler = new UploadScheduler();
            var caller = ServiceCallerFactory.Default.CreateServiceCaller(new RecordAllergyDefinition("P-500", "latex"));
            // Clearing _context lets the test check that the upload gives the caller a context.
            caller.GetType().GetField("_context", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(caller, null);
            // Runs is static and shared, so the count is taken before the upload and compared as
            // runs + 1.
            int runs = RecordAllergyDefinition.Runs;

            await scheduler.AddItemAsync(caller, false);
            await scheduler.UploadAsync();

            Assert.NotNull(caller.Context);
            Assert.Equal(runs + 1, RecordAllergyDefinition.Runs);
        }

        [Fact]
        public async Task AnEntryLoggedWhileTheLogBatchIsBuiltStaysCached()
        {
            var log = (LogService)ServiceLocator.Default.GetService<ILogService>();
            var cache = (LoggingCache)Field(log, "_cache");
            var connection = (SQLiteAsyncConnection)Field(cache, "_connection");
            await cache.AddLogItemToCacheAsync(LogLevel.Warning, "read into the batch", null, "Warning");
            // The entry arrives after the batch has read the cache, just before the read entries are cleared.
            connection.Tracer = sql =>
            {
                if (!sql.Contains("delete", StringComparison.OrdinalIgnoreCase))
                    return;
                // Tracing is switched off first so the insert below does not re-enter this tracer.
                connection.Trace = false;
                // The insert copies UserUri and Level from the entry already read, so the new row
                // differs only in its time and message.
                connection.GetConnection().Execute("insert into LogItems (UserUri, Level, Time, Message) select UserUri, Level, ?, 'logged meanwhile' from LogItems where Message = 'read into the batch'", DateTime.UtcNow);
            };
            connection.Trace = true;
            try
            {
                Assert.NotNull(await log.ProvideUploadBatchAsync());
            }
            finally
            {
                // Restored in finally so later users of the shared connection are not intercepted.
                connection.Trace = false;
                connection.Tracer = null;
            }

            var cached = await log.GetLogItemsAsync();
            Assert.Contains(cached, item => item.Message == "logged meanwhile");
            Assert.DoesNotContain(cached, item => item.Message == "read into the batch");
        }
    }
}
