/*
 * Exercises ServiceProxyLocator.CreateProxy, which returns a generated implementation of a service
 * contract that hands each call to a worker delegate. In these tests the second argument serves
 * the synchronous contract and the third the asynchronous one. The worker receives an ActionInfo
 * describing the call, and its return value becomes the proxy method's result.
 */
using System.Threading.Tasks;
using Xunit;
using ZenreNor.PlatformServices.Allergy.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.Tests.Platform
{
    /// <summary>
    /// The generated proxies that <see cref="ServiceProxyLocator"/> finds for a contract.
    /// </summary>
    public class ProxyTests
    {
        [Fact]
        public async Task LocatedProxyPacksTheCallIntoAnActionInfo()
        {
            // Captures the ActionInfo so the test can inspect what the proxy packed; the worker
            // returns null as the call's result.
            ActionInfo seen = null;
            var options = new ServiceQueryOptions();
            var proxy = (IAllergyServiceAsync)ServiceProxyLocator.Instance.CreateProxy(typeof(IAllergyServiceAsync), null,
                a => { seen = a; return Task.FromResult<object>(null); });

            await proxy.GetAllergiesAsync(true, options);

            Assert.EndsWith("/IAllergyService/GetAllergies", seen.Action);
            Assert.EndsWith("/IAllergyService/GetAllergiesResponse", seen.ReplyAction);
            Assert.Equal(typeof(ExchangeCollection), seen.ReturnType);
            // Parameters keep the method's order and the caller's own instances, and each carries
            // its declared name.
            Assert.Equal(new object[] { true, options }, System.Array.ConvertAll(seen.Parameters, p => p.ParameterValue));
            Assert.Equal("includeExpired", seen.Parameters[0].Name);
        }

        [Fact]
        public void SyncProxyReturnsWhatTheWorkerGives()
        {
            var proxy = (IAllergyService)ServiceProxyLocator.Instance.CreateProxy(typeof(IAllergyService),
                a => ExchangeObject.CreateNew(), null);

            // The object the sync worker returns is handed back as GetAllergy's result.
            Assert.NotNull(proxy.GetAllergy(new HiXObjectReference("ALLERGIE_ALLERGIE", "1"), null));
        }

        [Fact]
        public void ContractWithoutProxyIsRefused()
        {
            // A type with no generated proxy is refused with a type-load error.
            Assert.ThrowsAny<System.TypeLoadException>(() => ServiceProxyLocator.Instance.CreateProxy(typeof(System.IDisposable), null, null));
        }
    }
}
