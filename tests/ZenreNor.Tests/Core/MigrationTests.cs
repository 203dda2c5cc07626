/*
 * Drives a new MigrationService, built by reflection, with migrators that record their own runs,
 * and checks run order, repeat suppression, failure handling and per-user runs. Register appends
 * the migrator's name to _ran each time it runs and returns a faulted task when asked to fail, so
 * _ran is the run history the assertions compare. Each migrator's third argument carries this
 * instance's random suffix, so records left in the secure store by earlier tests do not count as
 * done.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xunit;
using ZenreNor.Mobile.Core.Migration;

namespace ZenreNor.Tests.Core
{
    /// <summary>
    /// The migration service as the app registers and runs it: migrators in registration order, each recorded as done in the
    /// secure store (per user for user-dependent ones), and a failure stopping the run unless the migration is non-critical.
    /// </summary>
    [Collection(CoreApp.Collection)]
    public class MigrationTests
    {
        private readonly IMigrationService _service = (IMigrationService)CoreApp.New("ZenreNor.Mobile.Core.Migration.MigrationService");
        private readonly List<string> _ran = new List<string>();
        /// <summary>
        /// xUnit creates the class for each test, so each test has its own suffix, service and
        /// history.
        /// </summary>
        private readonly string _version = Guid.NewGuid().ToString("N");

        public MigrationTests() => CoreApp.EnsureStarted();

        private void Register(string name, MigrationType type = MigrationType.UserIndependent,
            MigrationCriticalityLevel level = MigrationCriticalityLevel.Critical, bool fails = false) =>
            _service.RegisterMigrator(() =>
            {
                _ran.Add(name);
                // Task.FromException returns a faulted task instead of throwing, so the name is
                // already recorded when the service sees the failure.
                return fails ? Task.FromException(new InvalidOperationException(name)) : Task.CompletedTask;
            }, new MigrationOptions(level, name + " failed", type), name + "-" + _version);

        [Fact]
        public async Task MigratorsRunInRegistrationOrderOnce()
        {
            Register("cache");
            Register("user-settings", MigrationType.UserDependent);
            Register("environment", MigrationType.EnvironmentDependent);
            Register("index");

            // The user-independent pass runs the environment-dependent migrator too, but not the
            // user-dependent one. The second call adds nothing.
            await _service.MigrateUserIndependentAsync();
            await _service.MigrateUserIndependentAsync();
            Assert.Equal(new[] { "cache", "environment", "index" }, _ran);

            await _service.MigrateUserDependentAsync();
            Assert.Equal(new[] { "cache", "environment", "index", "user-settings" }, _ran);
        }

        [Fact]
        public async Task FailedCriticalMigrationStopsTheRun()
        {
            Register("cache");
            Register("index", fails: true);
            Register("keys");

            var failure = await Assert.ThrowsAnyAsync<Exception>(() => _service.MigrateUserIndependentAsync());

            // The exception carries the options' text "index failed", not the migrator's own
            // message "index", and "keys" never ran.
            Assert.Equal("index failed", failure.Message);
            Assert.Equal(new[] { "cache", "index" }, _ran);
        }

        [Fact]
        public async Task FailedNonCriticalMigrationIsPassedAndTriedAgainNextRun()
        {
            Register("photos", level: MigrationCriticalityLevel.NonCritical, fails: true);
            Register("index");

            await _service.MigrateUserIndependentAsync();
            await _service.MigrateUserIndependentAsync();

            // The failed non-critical migrator lets "index" still run but is not marked done, so
            // the second pass reruns only it: photos, index, photos.
            Assert.Equal(new[] { "photos", "index", "photos" }, _ran);
        }

        [Fact]
        public async Task UserDependentMigrationRunsOncePerUser()
        {
            Register("favorites", MigrationType.UserDependent);
            try
            {
                await _service.MigrateUserDependentAsync();
                await _service.MigrateUserDependentAsync();
                CoreApp.SetUser("bert");
                await _service.MigrateUserDependentAsync();
            }
            finally
            {
                // Resets the shared ApplicationInfo user even when an await above throws.
                CoreApp.SetUser("anna");
            }
            Assert.Equal(new[] { "favorites", "favorites" }, _ran);
        }
    }
}
