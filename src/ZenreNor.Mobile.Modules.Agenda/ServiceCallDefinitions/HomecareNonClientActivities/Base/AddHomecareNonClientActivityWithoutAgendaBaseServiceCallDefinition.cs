using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Publics.Classes;
using ZenreNor.PlatformServices.ResourcePlanning.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions.HomecareNonClientActivities.Base
{
    /// <summary>
    /// Adds a non client activity without specifying an agenda.
    /// </summary>
    internal abstract class AddHomecareNonClientActivityWithoutAgendaBaseServiceCallDefinition : HasObjectServiceCallDefinition<IResourcePlanningServiceAsync>
    {
        /// <summary>
        /// Held by reference and read only when the call executes.
        /// </summary>
        private readonly AddHomecareNonClientActivity _nonClientActivity;
                
        /// <summary>
        /// Executes the request.
        /// </summary>
        /// <param name="context">The context of the request.</param>
        /// <param name="nonClientActivity">The non client activity which needs to be added.</param>
        /// <returns>The newly created non client activity object.</returns>
        protected abstract Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context, AddHomecareNonClientActivity nonClientActivity);
        
        /// <summary>
        /// Instantiates a new service call definition.
        /// </summary>
        /// <param name="nonClientActivity">The non client activity which needs to be added.</param>
        public AddHomecareNonClientActivityWithoutAgendaBaseServiceCallDefinition(AddHomecareNonClientActivity nonClientActivity)
        {
            // A null activity is not rejected here; it fails only once a subclass reads its
            // properties.
            _nonClientActivity = nonClientActivity;
        }
        
        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.AllowCallInOfflineMode;

        /// <inheritdoc />
        protected sealed override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Sealed, so every subclass receives the stored activity and cannot bypass it.
            return ExecuteCallAsync(context, _nonClientActivity);
        }
    }
}
