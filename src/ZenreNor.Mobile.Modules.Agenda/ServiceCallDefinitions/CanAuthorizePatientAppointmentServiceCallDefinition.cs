using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <inheritdoc />
    public class CanAuthorizePatientAppointmentServiceCallDefinition : CanAuthorizeAppointmentServiceCallDefinition
    {
        /// <summary>
        /// Initializes a new instance of <see cref="CanAuthorizePatientAppointmentServiceCallDefinition"/>.
        /// </summary>
        /// <param name="appointment">The appointment to authorize.</param>
        public CanAuthorizePatientAppointmentServiceCallDefinition(IAppointmentBase appointment) : base(appointment)
        {
        }

        #region Overrides of HasObjectServiceCallDefinition<ICAreAuthorizationCarePlanningService>

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Exchange;

        #endregion
    }
}
