/*
 * Wraps one call to the audit service's LogObjectAsync: the constructor stores the code, object id
 * and request information, and ExecuteCallAsync forwards them unchanged to the service from the
 * call context. From SeeLoggingRepository the object id is null for a page log, and the code and
 * request information are null when no action is executing.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Audit.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Security;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.ServiceCallDefinitions
{
    /// <summary>
    /// Records in the audit (see) log of the current patient that an object, or a page when no object is given, was viewed.
    /// </summary>
    [RequiresHasOperation(typeof(IAuditServiceAsync), nameof(IAuditServiceAsync.LogObjectAsync))]
    internal sealed class SeeLogObjectServiceCallDefinition : HasServiceCallDefinition<IAuditServiceAsync, SeeLogResult>
    {
        private readonly string _code;
        private readonly HiXObjectReference _objectId;
        private readonly AuditRequestInformation _requestInformation;

        public SeeLogObjectServiceCallDefinition(string code, HiXObjectReference objectId, AuditRequestInformation requestInformation)
        {
            _code = code;
            _objectId = objectId;
            _requestInformation = requestInformation;
        }

        /// <summary>
        /// A write, so offline execution handles it on its write path rather than the no-op it
        /// gives reads.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.Write;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Patient;

        protected override Task<SeeLogResult> ExecuteCallAsync(ServiceCallContext context) => GetService(context).LogObjectAsync(_code, _objectId, _requestInformation);
    }
}
