/*
 * Defines a backend call that logs a batch of action measurements under a session reference and a
 * flush number, against back-end data at user scope. The constructor rejects a null session
 * reference or sequence, and the sequence is stored as given rather than copied, so it is only
 * enumerated when the call executes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Analytics.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Analytics.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IPerformanceLoggingServiceAsync), nameof(IPerformanceLoggingServiceAsync.LogActionMeasurementsAsync))]
    internal sealed class LogActionMeasurementsServiceCallDefinition : HasServiceCallDefinition<IPerformanceLoggingServiceAsync>,
        IPerformLiveCallDuringOfflineMode
    {
        #region Fields/Private methods
        private readonly int _flushId;
        private readonly HiXObjectReference _sessionId;
        private readonly IEnumerable<ActionMeasurement> _measurements;
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.BackEndData;
        protected override ClientActionHelperLevel Level { get; } = ClientActionHelperLevel.UserScope;
        #endregion

        #region Constructor
        public LogActionMeasurementsServiceCallDefinition(HiXObjectReference sessionId, int flushId, IEnumerable<ActionMeasurement> measurements)
        {
            _sessionId = sessionId ?? throw new ArgumentNullException(nameof(sessionId));
            _measurements = measurements ?? throw new ArgumentNullException(nameof(measurements));
            // The flush number is not checked; any int, zero or negative included, is sent
            // unchanged.
            _flushId = flushId;
        }
        #endregion

        #region Implementation overrides
        protected override Task ExecuteCallAsync(ServiceCallContext context)
        {
            // ToList runs on each execution, so a lazy sequence is enumerated at that moment and
            // reflects its contents then.
            return GetService(context).LogActionMeasurementsAsync(_sessionId, _flushId, _measurements.ToList());
        }
        #endregion
    }
}
