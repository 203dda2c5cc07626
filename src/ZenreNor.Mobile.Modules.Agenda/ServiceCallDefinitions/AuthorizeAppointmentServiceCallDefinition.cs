/*
 * Asks the agenda service to authorize one appointment for a given appointment code and physician,
 * and returns the server's object. The constructor reduces the three model objects to their object
 * references straight away and tolerates nulls, so the models themselves are not kept.
 * ExecuteCallAsync builds view options with the AppointmentSlotTemplate data template and the
 * AppointmentSlotsV2 view, then forwards the three references. DataAccessMode is ReadOnly and
 * ResultClassId names the slot class; how these are applied is up to the base class.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <inheritdoc />
    /// <summary>
    /// De <see cref="T:ZenreNor.Mobile.Core.Data.IClientActionDefinition" /> die het autoriseren van een afspraak
    /// verzorgt via de server.
    /// </summary>
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.AuthorizeAppointmentAsync))]
    public class AuthorizeAppointmentServiceCallDefinition : HasObjectServiceCallDefinition<IAgendaServiceAsync>
    {
        #region Properties

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Small;

        /// <inheritdoc />
        protected override string ResultClassId => "AGENDA_AFSPRAAKSLOT";

        /// <inheritdoc />
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } =
            ServiceCallDefinitionDataAccessMode.ReadOnly;

        #endregion

        #region Fields

        /// <summary>
        /// Each of these three references is null when its constructor argument was null, and it is
        /// passed to the service as it is.
        /// </summary>
        private readonly HiXObjectReference _appointmentId;
        private readonly HiXObjectReference _appointmentCodeId;
        private readonly HiXObjectReference _physicianId;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public AuthorizeAppointmentServiceCallDefinition(IAppointmentBase appointment,
                                                         IAppointmentCode appointmentCode, IPhysician physician)
        {
            // The null-conditional access turns a missing appointment, code or physician into a
            // null reference rather than an exception at construction time.
            _appointmentId = appointment?.ObjectId;
            _appointmentCodeId = appointmentCode?.ObjectId;
            _physicianId = physician?.ObjectId;
        }

        #endregion

        #region Overriden members

        /// <inheritdoc />
        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The template is passed as a literal string, with no version check such as the edit
            // call performs.
            var viewOptions = CreateViewOptions(context, "AppointmentSlotTemplate", Views.AppointmentSlotsV2,
                                                ServiceDataOptions.DataJustCreatedView);
            // The service task is returned without awaiting, so a failure surfaces to whoever
            // awaits ExecuteCallAsync.
            return GetService(context).AuthorizeAppointmentAsync(_appointmentId, _appointmentCodeId, _physicianId,
                                                                 viewOptions);
        }

        #endregion
    }
}
