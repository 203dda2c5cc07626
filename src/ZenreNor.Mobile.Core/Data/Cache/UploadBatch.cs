/*
 * Holds a factory that yields an IServiceCaller on demand, plus a retry flag that defaults to
 * true. The synchronous-factory constructor wraps each result in a completed task, and
 * ProvideServiceCallerAsync runs the factory anew on every call.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Extensions;

namespace ZenreNor.Mobile.Core.Data.Cache
{
    internal class UploadBatch : IUploadBatch
    {
        private readonly Func<Task<IServiceCaller>> _serviceCallerGenerator;

        public UploadBatch(Func<IServiceCaller> serviceCallerGenerator)
            : this(() => Task.FromResult(serviceCallerGenerator.Invoke()))
        {

        }

        public UploadBatch(Func<Task<IServiceCaller>> serviceCallerGenerator)
        {
            _serviceCallerGenerator = serviceCallerGenerator;
        }

        public bool RetryWhenFailed { get; set; } = true;

        public Task<IServiceCaller> ProvideServiceCallerAsync() => _serviceCallerGenerator.Invoke();
    }
}
