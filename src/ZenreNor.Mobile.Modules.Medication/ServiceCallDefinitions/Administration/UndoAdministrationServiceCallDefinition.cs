/*
 * Asks the administration service to undo one administration and returns its boolean answer
 * unchanged. No options or data template are involved: ExecuteCallAsync passes only the stored
 * reference to UndoAdministrationAsync.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Administration
{
    [RequiresHasOperation(typeof(IAdministrationServiceAsync), nameof(IAdministrationServiceAsync.UndoAdministrationAsync))]
    public class UndoAdministrationServiceCallDefinition : HasServiceCallDefinition<IAdministrationServiceAsync, bool>
    {
        /// <summary>
        /// This property has no initializer and nothing in this class assigns it, so it returns
        /// null.
        /// </summary>
        protected override string ResultClassId { get; }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Light;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.NoCache;

        private readonly HiXObjectReference _administrationId;

        public UndoAdministrationServiceCallDefinition(HiXObjectReference administrationId)
        {
            _administrationId = administrationId;
        }

        protected override async Task<bool> ExecuteCallAsync(ServiceCallContext context)
        {
            // ConfigureAwait(false) lets the continuation run without returning to the caller's
            // context.
            return await GetService(context).UndoAdministrationAsync(_administrationId).ConfigureAwait(false);
        }
    }
}
