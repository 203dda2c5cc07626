/*
 * Defines a backend call that finds the current live performance trace session and returns it as
 * an LPTSession, taking no input and running at user scope.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Analytics.Contracts;
using ZenreNor.PlatformServices.Analytics.Contracts.Performance;

namespace ZenreNor.Mobile.Analytics.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(ILivePerformanceTraceServiceAsync), nameof(ILivePerformanceTraceServiceAsync.FindSessionAsync))]
    internal sealed class GetActiveSessionServiceCallDefinition : HasServiceCallDefinition<ILivePerformanceTraceServiceAsync, LPTSession>,
        IPerformLiveCallDuringOfflineMode
    {
        #region Fields/Private methods
        /// <summary>
        /// Set to BackEndData, like the other definitions.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.BackEndData;

        protected override ClientActionHelperLevel Level { get; } = ClientActionHelperLevel.UserScope;
        #endregion

        #region Implementation overrides
        /// <summary>
        /// Each execution asks the service afresh; this definition holds no state and caches
        /// nothing.
        /// </summary>
        protected override Task<LPTSession> ExecuteCallAsync(ServiceCallContext context)
        {
            return GetService(context).FindSessionAsync();
        }
        #endregion
    }
}
