/*
 * Reuses the per-appointment code lookup unchanged except for Level, which goes from Small to
 * Medium. The constructor, query and result class ID all come from the base class.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    public class GetPatientAppointmentCodesServiceCallDefinition : GetAppointmentCodesServiceCallDefinition
    {
        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Medium;

        /// <inheritdoc />
        public GetPatientAppointmentCodesServiceCallDefinition(IAppointmentBase appointment) : base(appointment)
        {
        }
    }
}
