using ZenreNor.Mobile.Core;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.Messages
{
    /// <summary>
    /// Class representing a message to request a refresh of the flipview.
    /// </summary>
    internal sealed class RefreshFlipviewAppointmentsMessage : IMessage
    {
        /// <summary>
        /// The resources whose appointments should be refreshed.
        /// </summary>
        public HiXCollectionReference AgendaIds { get; }

        /// <summary>
        /// The agenda ids tell receivers which resources' appointments to reload.
        /// </summary>
        public RefreshFlipviewAppointmentsMessage(HiXCollectionReference agendaIds)
        {
            // Stored as given; null is not rejected.
            AgendaIds = agendaIds;
        }
    }
}
