/*
 * Defines a single-value read that returns the DateTime the patient status service reports for the
 * last answer set of a template, optionally tied to a linked object. ExecuteCallAsync awaits the
 * service with the two references and builds no view or query options. The class marks itself as a
 * live call during offline mode.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;

using ZenreNor.PlatformServices.DDR.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.ServiceCallDefinitions.PatientStatus
{
    [RequiresHasOperation(typeof(IPatientStatusServiceAsync), nameof(IPatientStatusServiceAsync.GetLastAnswerSetDateTimeAsync))]
    internal class GetLastAnswerSetDateTimeServiceCallDefinition :
        HasServiceCallDefinition<IPatientStatusServiceAsync, DateTime>, IPerformLiveCallDuringOfflineMode
    {
        private readonly HiXObjectReference _templateId;
        private readonly HiXObjectReference? _linkedObjectId;

        // Prevents the code from trying to store the initial page  in an offline factory.
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ReadFromServer;
        protected override string ResultClassId { get; } = string.Empty;

        public GetLastAnswerSetDateTimeServiceCallDefinition(HiXObjectReference templateId, HiXObjectReference? linkedObjectId)
        {
            this._templateId = templateId;
            this._linkedObjectId = linkedObjectId;
        }

        /// <summary>
        /// Unlike the other definitions, this builds no options, so no view or data template shapes
        /// the call; only the two references are sent.
        /// </summary>
        protected override async Task<DateTime> ExecuteCallAsync(ServiceCallContext context)
        {
            return await GetService(context).GetLastAnswerSetDateTimeAsync(_templateId, _linkedObjectId);
        }
    }
}
