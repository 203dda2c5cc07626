using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.Models
{
    /// <summary>
    /// Represents the AGENDA_SETTINGS object.
    /// </summary>
    [Model("AGENDA_SETTINGS")]
    public class AgendaSettings : ObjectModel
    {
        /// <inheritdoc />
        public AgendaSettings(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Defines if the cancel reason needs to be registered.
        /// </summary>
        public bool RegisterCancelReason => (bool) this["RegistrerenAnnuleringsreden"].Value;

        /// <summary>
        /// Defines if the reason needs to be registered when you move this appointment to another planning.
        /// </summary>
        public bool RegisterMovementReason => (bool) this["RegistrerenRedenVerplaatsing"].Value;
    }
}
