/*
 * Deletes one patient menu through the menu service and returns the service's bool result. The
 * menu reference is captured at construction and sent as is. No options object is built for this
 * call.
 */
namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Data.Has;
    using ZenreNor.PlatformServices.Nutrition.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;

    [RequiresHasOperation(typeof(IMenuServiceAsync), nameof(IMenuServiceAsync.DeletePatientMenuAsync))]
    public class DeletePatientMenuServiceCallDefinition : HasServiceCallDefinition<IMenuServiceAsync, bool>
    {
        /// <summary>
        /// Readonly, so the target menu is fixed for the life of this definition.
        /// </summary>
        private readonly HiXObjectReference _patientMenuId;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Data;
        /// <summary>
        /// This is the only definition in this group whose DataAccessMode has an initializer; the
        /// others leave the auto-property at its default.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadWrite;

        public DeletePatientMenuServiceCallDefinition(HiXObjectReference patientMenuId)
        {
            _patientMenuId = patientMenuId;
        }

        protected override async Task<bool> ExecuteCallAsync(ServiceCallContext context)
        {
            // Awaited inside an async method, so a fault from the service surfaces through this
            // method's own task.
            return await GetService(context).DeletePatientMenuAsync(_patientMenuId);
        }
    }
}
