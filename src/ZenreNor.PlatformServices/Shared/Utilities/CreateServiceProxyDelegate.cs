/*
 * Builds an IServiceProxy from a synchronous work function and an asynchronous one, each taking an
 * ActionInfo.
 */
using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
	public delegate IServiceProxy CreateServiceProxyDelegate(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc);
}
