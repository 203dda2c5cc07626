/*
 * Awaits the given task to completion and passes on its exception, if any.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid
{
    class BackgroundTaskService : IBackgroundTaskService
    {
        public async Task Start(Task task, Action onExpiration = null)
        {
            await task;
        }
    }
}
