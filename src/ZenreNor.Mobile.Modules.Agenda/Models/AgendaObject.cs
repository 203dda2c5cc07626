using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.Models
{
    /// <summary>
    /// A representation of the AGENDA_AGENDA object.
    /// </summary>
    [Model("AGENDA_AGENDA")]
    public class AgendaObject : ObjectModel, IAgenda
    {
        /// <inheritdoc />
        public AgendaObject(ExchangeObject dataSource) : base(dataSource)
        {
        }
    }
}
