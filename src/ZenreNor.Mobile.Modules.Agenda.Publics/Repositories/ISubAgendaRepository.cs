/*
 * Lists the sub-agendas of one agenda by its object reference; the service caller comes wrapped in
 * a task that must be awaited first.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Repositories
{
	public interface ISubAgendaRepository : IRepository
	{
		Task<IServiceCaller<IEnumerable<ISubAgenda>>> SubAgendasServiceCaller(HiXObjectReference agendaId);
	}
}
