using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Publics.Classes;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions.HomecareNonClientActivities.Base
{
    /// <summary>
    /// Adds a non client activity to a specified agenda.
    /// </summary>
    internal abstract class AddHomecareNonClientActivityBaseServiceCallDefinition : AddHomecareNonClientActivityWithoutAgendaBaseServiceCallDefinition
    {
        /// <summary>
        /// Captured once, so every execution targets the same agenda.
        /// </summary>
        private readonly HiXObjectReference _agendaId;

        /// <summary>
        /// Executes the request.
        /// </summary>
        /// <param name="context">The context of the request.</param>
        /// <param name="nonClientActivity">The non client activity which needs to be added.</param>
        /// <param name="agendaId">The agenda where this non client activity needs to be added.</param>
        /// <returns>The newly created non client activity object.</returns>
        protected abstract Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context, AddHomecareNonClientActivity nonClientActivity, HiXObjectReference agendaId);
        
        /// <summary>
        /// Instantiates a new service call definition.
        /// </summary>
        /// <param name="nonClientActivity">The non client activity which needs to be added.</param>
        /// <param name="agenda">The agenda where this non client activity needs to be added.</param>
        public AddHomecareNonClientActivityBaseServiceCallDefinition(AddHomecareNonClientActivity nonClientActivity, IAgenda agenda) : base(nonClientActivity)
        {
            // Runs after the base constructor has stored the activity; a null agenda throws a
            // NullReferenceException here.
            _agendaId = agenda.ObjectId;
        }
        
        /// <inheritdoc />
        protected sealed override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context, AddHomecareNonClientActivity nonClientActivity)
        {
            // Sealed so subclasses must implement the three-argument overload and cannot skip
            // passing the agenda.
            return ExecuteCallAsync(context, nonClientActivity, _agendaId);
        }
    }
}
