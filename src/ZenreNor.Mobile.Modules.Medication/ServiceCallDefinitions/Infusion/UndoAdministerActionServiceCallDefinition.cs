/*
 * Wraps one request that undoes an infusion administer action given only its reference. The
 * constructor stores that reference, and ExecuteCallAsync passes it straight to the service. It
 * returns the boolean the service gives back, with no options or data template built, unlike the
 * fetch and update definitions. The data access mode is fixed through a getter-only property
 * initializer, so it cannot change after construction.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Base;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Infusion
{
    /// <summary>
    /// Call definition for <see cref="IInfusionServiceAsync.UndoAdministerActionAsync"/>
    /// </summary>
    [RequiresHasOperation(typeof(IInfusionServiceAsync), "UndoAdministerActionAsync")]
    public class UndoAdministerActionServiceCallDefinition : HasServiceCallDefinition<IInfusionServiceAsync, bool>
    {
        /// <summary>
        /// The only input; a null reference is stored and sent as is.
        /// </summary>
        private readonly HiXObjectReference _administerActionId;

        /// <inheritdoc />
        protected override string ResultClassId => string.Empty;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Client;

        /// <inheritdoc />
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.InitializeAndSendEveryTime;

        public UndoAdministerActionServiceCallDefinition(
            HiXObjectReference administerActionId)
        {
            _administerActionId = administerActionId;
        }
        
        /// <inheritdoc />
        protected override async Task<bool> ExecuteCallAsync(ServiceCallContext context)
        {
            // The service's boolean is returned unchanged, so callers read success or failure from
            // it directly.
            return await GetService(context).UndoAdministerActionAsync(_administerActionId);
        }
    }
}
