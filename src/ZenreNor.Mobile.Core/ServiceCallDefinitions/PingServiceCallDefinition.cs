/*
 * Checks the farm information service by calling its synchronous OperationContractExists operation
 * at level None. Unlike the other definitions, this class is public.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.FarmInformation.Contracts;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IFarmInformationService), nameof(IFarmInformationService.OperationContractExists))]
    public class PingServiceCallDefinition : HasServiceCallDefinition<IFarmInformationService, bool>
    {
        protected override string ResultClassId { get; }

        protected override ClientActionHelperLevel Level 
        {
            get => ClientActionHelperLevel.None; 
        }

        public PingServiceCallDefinition()
        {
        }

        /// <summary>
        /// The operation runs synchronously on the executing thread, and its result is wrapped in
        /// an already completed task.
        /// </summary>
        protected override Task<bool> ExecuteCallAsync(ServiceCallContext context)
                 => Task.FromResult(GetService(context).OperationContractExists(string.Empty, null, null));
    }
}
