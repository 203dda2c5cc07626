/*
 * Wraps one call to the audit service's LogCollectionAsync as a service call definition: the
 * constructor stores the code, collection id and request information, and ExecuteCallAsync passes
 * them unchanged to the service taken from the call context. SeeLoggingRepository builds it only
 * when an action exists, with the action's Uri as the code.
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
    /// Records in the audit (see) log of the current patient that a collection was viewed.
    /// </summary>
    [RequiresHasOperation(typeof(IAuditServiceAsync), nameof(IAuditServiceAsync.LogCollectionAsync))]
    internal sealed class SeeLogCollectionServiceCallDefinition : HasServiceCallDefinition<IAuditServiceAsync, SeeLogResult>
    {
        private readonly string _code;
        private readonly HiXCollectionReference _collectionId;
        private readonly AuditRequestInformation _requestInformation;

        public SeeLogCollectionServiceCallDefinition(string code, HiXCollectionReference collectionId, AuditRequestInformation requestInformation)
        {
            _code = code;
            _collectionId = collectionId;
            _requestInformation = requestInformation;
        }

        /// <summary>
        /// Declared as a write so that offline execution takes the write path instead of the no-op
        /// it gives reads.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.Write;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Patient;

        protected override Task<SeeLogResult> ExecuteCallAsync(ServiceCallContext context) => GetService(context).LogCollectionAsync(_code, _collectionId, _requestInformation);
    }
}
