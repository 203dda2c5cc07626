using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.PlatformServices.Agenda.Contracts;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <inheritdoc />
    /// <summary>
    /// De <see cref="T:ZenreNor.Mobile.Core.Data.IClientActionDefinition" /> die via de server opvraagt of
    /// de instelling voor het aanmaken van afspraken aan staat.
    /// </summary>
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.IsCreateAppointmentSettingEnabledAsync))]
    internal class IsCreateAppointmentAllowedServiceCallDefinition : HasServiceCallDefinition<IAgendaServiceAsync, bool>
    {
        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Small;

        /// <inheritdoc />
        /// <summary>
        /// Constructor
        /// </summary>
        public IsCreateAppointmentAllowedServiceCallDefinition()
        {
        }

        #region Overriden members

        /// <inheritdoc />
        protected override Task<bool> ExecuteCallAsync(ServiceCallContext context)
        {
            // This asks about a server setting, not about a specific appointment, which is why the
            // constructor takes no arguments.
            return GetService(context).IsCreateAppointmentSettingEnabledAsync();
        }

        #endregion
    }
}
