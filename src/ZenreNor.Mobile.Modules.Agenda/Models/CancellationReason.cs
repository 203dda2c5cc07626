using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.Models
{
    /// <summary>
    /// Model representing the AGENDA_MUTATIEREDEN object type.
    /// </summary>
    [Model("AGENDA_MUTATIEREDEN")]
    public class CancellationReason : ObjectModel, ICancellationReason
    {
        /// <inheritdoc />
        public CancellationReason(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <inheritdoc />
        public string Description => (string) this["Omschrijving"].Value;
    }
}
