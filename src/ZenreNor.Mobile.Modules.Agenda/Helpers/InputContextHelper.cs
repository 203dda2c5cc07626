/*
 * Looks up the current executing physician from the system repository's input-context physicians
 * caller. There is an online and an offline variant, and they differ only in whether a live
 * context is applied first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions.Unsafe;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Agenda.Helpers
{
    internal static class InputContextHelper
    {
        public static Task<IPhysician> GetCurrentExecutorAsync()
        {
            return GetCurrentExecutorInternalAsync(true);
        }

        public static Task<IPhysician> GetCurrentExecutorOfflineAsync()
        {
            return GetCurrentExecutorInternalAsync(false);
        }

        private static async Task<IPhysician> GetCurrentExecutorInternalAsync(bool useLiveContext)
        {
            IServiceCaller<IEnumerable<IPhysician>> inputContextPhysiciansCaller = ServiceLocator.Default.GetService<IRepositoryService>()
                .GetRepository<ISystemRepository>().GetInputContextPhysiciansServiceCaller();

            if (useLiveContext)
            {
                // Only the online variant sets a live context. The offline one executes the caller
                // exactly as the repository returns it.
                await inputContextPhysiciansCaller.SetLiveContextAsync();
            }

            var inputContextPhysicianResponse = await inputContextPhysiciansCaller.ExecuteAsync();
            // Only the first physician is used, and null is returned when the result holds none.
            return inputContextPhysicianResponse.Result.FirstOrDefault();
        }
    }
}
