/*
 * Checks that ApplyMutationService returns the very model it was given, and builds no new one,
 * when the shared service locator has no IOfflineMutationService. The test removes that service
 * for the call. Afterwards it registers the instance it held before, so later tests in the
 * collection find it again.
 */
using System.Threading.Tasks;
using Xunit;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Tests.Core
{
    /// <summary>Pending offline mutations replayed onto loaded models by <see cref="ApplyMutationService"/>.</summary>
    [Collection(CoreApp.Collection)]
    public sealed class ApplyMutationTests
    {
        public ApplyMutationTests() => CoreApp.EnsureStarted();

        [Fact]
        public async Task WithoutAMutationServiceTheObjectComesBackAsLoaded()
        {
            var creator = new ExchangeObjectCreator();
            var appointment = new ObjectModel(creator.CreateRootObject(creator.CreateObjectKey(new HiXObjectReference("AGENDA_AFSPRAAK", "A-1"))));
            var mutations = ServiceLocator.Default.GetService<IOfflineMutationService>();
            ServiceLocator.Default.UnregisterService<IOfflineMutationService>();
            try
            {
                Assert.Same(appointment, await new ApplyMutationService().ApplyMutationsToObjectAsync("AGENDA_AFSPRAAK", appointment, data => new ObjectModel(data)));
            }
            finally
            {
                // Done in finally so that a failing assertion still restores the process-wide
                // registration.
                ServiceLocator.Default.RegisterService(() => mutations);
            }
        }
    }
}
