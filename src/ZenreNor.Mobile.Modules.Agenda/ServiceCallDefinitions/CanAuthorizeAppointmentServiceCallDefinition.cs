/*
 * Asks the agenda service whether one appointment may be authorized and returns its true or false
 * answer. Only the appointment's object reference is kept from construction, and ExecuteCallAsync
 * forwards it with no view options. DataAccessMode is a get-only auto-property with no
 * initializer, so it keeps the default value of its type.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <summary>
    /// De <see cref="T:ZenreNor.Mobile.Core.Data.IClientActionDefinition" /> die via de server controleert of
    /// een afspraak geautoriseerd mag worden.
    /// </summary>
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.CanAuthorizeAppointmentAsync))]
    public class CanAuthorizeAppointmentServiceCallDefinition : HasServiceCallDefinition<IAgendaServiceAsync, bool>
    {
        #region Properties

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Small;

        /// <inheritdoc />
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }

        #endregion

        #region Fields

        /// <summary>
        /// This is null if the appointment passed in was null.
        /// </summary>
        private readonly HiXObjectReference _appointmentId;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public CanAuthorizeAppointmentServiceCallDefinition(IAppointmentBase appointment)
        {
            _appointmentId = appointment?.ObjectId;
        }

        /// <summary>
        /// The private parameterless constructor leaves _appointmentId null and can only be called
        /// from inside this class.
        /// </summary>
        private CanAuthorizeAppointmentServiceCallDefinition()
        {
        }

        #endregion

        #region Overriden members

        /// <inheritdoc />
        protected override Task<bool> ExecuteCallAsync(ServiceCallContext context)
        {
            // The stored reference is forwarded whether or not it is null. No view options are
            // needed because the result is a plain bool.
            return GetService(context).CanAuthorizeAppointmentAsync(_appointmentId);
        }

        #endregion
    }
}
