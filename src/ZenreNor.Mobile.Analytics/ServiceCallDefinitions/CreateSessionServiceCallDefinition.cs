/*
 * Defines a backend call that creates a performance-logging session from the given SessionData and
 * returns an object reference to it, running against back-end data at user scope. The attribute
 * declares which service operation the call requires. The constructor rejects null data, so
 * ExecuteCallAsync always has data to send, and each execution sends the same stored instance.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.PlatformServices.Analytics.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Analytics.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(ISessionServiceAsync), nameof(ISessionServiceAsync.CreateSessionAsync))]
    internal sealed class CreateSessionServiceCallDefinition : HasServiceCallDefinition<ISessionServiceAsync, HiXObjectReference>,
        IPerformLiveCallDuringOfflineMode
    {
        #region Fields/Private methods
        private readonly SessionData _data;
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.BackEndData;
        protected override ClientActionHelperLevel Level { get; } = ClientActionHelperLevel.UserScope;
        protected override string ResultClassId { get; } = "PERFLOG_SESSION";
        #endregion

        #region Constructor
        public CreateSessionServiceCallDefinition(SessionData data)
        {
            _data = data ?? throw new ArgumentNullException(nameof(data));
        }
        #endregion

        #region Implementation overrides
        protected override Task<HiXObjectReference> ExecuteCallAsync(ServiceCallContext context)
        {
            return GetService(context).CreateSessionAsync(_data);
        }
        #endregion
    }
}
