/*
 * Wraps an exchange object as a sub-agenda. Its name and description are the display values of the
 * fields named in SubagendaFields, or null when a field is absent.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.Models
{
    [Model("AGENDA_SUBAGEND")]
    public class SubAgendaObject : ObjectModel, ISubAgenda
    {
        public SubAgendaObject(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <inheritdoc />
        public string Name => this[SubagendaFields.Name]?.DisplayValue;

        /// <inheritdoc />
        public string Description => this[SubagendaFields.Description]?.DisplayValue;
    }
}
