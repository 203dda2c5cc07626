/*
 * Defines a backend call that uploads a list of activity models to the live performance trace
 * service under a session's id, against back-end data at user scope. Both constructor arguments
 * must be non-null, and the list is held by reference, so changes made to it before execution are
 * what gets sent.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.PlatformServices.Analytics.Contracts;
using ZenreNor.PlatformServices.Analytics.Contracts.Performance;

namespace ZenreNor.Mobile.Analytics.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(ILivePerformanceTraceServiceAsync), nameof(ILivePerformanceTraceServiceAsync.LogTraceAsync))]
    internal sealed class LogLPTActivitiesServiceCallDefinition : HasServiceCallDefinition<ILivePerformanceTraceServiceAsync>,
        IPerformLiveCallDuringOfflineMode
    {
        #region Fields/Private methods

        private readonly List<ActivityModel> _activities;
        private readonly LPTSession _session;
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.BackEndData;
        protected override ClientActionHelperLevel Level { get; } = ClientActionHelperLevel.UserScope;

        #endregion

        #region Constructor
        public LogLPTActivitiesServiceCallDefinition(LPTSession session, List<ActivityModel> activities)
        {
            _activities = activities ?? throw new ArgumentNullException(nameof(activities));
            _session = session ?? throw new ArgumentNullException(nameof(session));
        }

        #endregion

        #region Implementation overrides
        protected override Task ExecuteCallAsync(ServiceCallContext context)
        {
            // Only the session's Id is passed on; no other session field is used here.
            return GetService(context).LogTraceAsync(_session.Id, _activities);
        }
        #endregion
    }
}
