/*
 * Builds service callers for homecare activities: per-day overviews over a date range or for one
 * agenda and date, a single date's activities as appointment slots, and two boolean settings for
 * the activity view and for mutating indirect time.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Repositories
{
	public interface IHomecareActivitiesOverviewRepository : IRepository
	{
		IServiceCaller<IEnumerable<IHomecareActivitiesOverview>> GetMyHomecareActivitiesOverviewForRange(DateTime startDate, DateTime endDate);

        IServiceCaller<IEnumerable<IAppointmentSlot>> GetMyHomecareActivitiesForDate(DateTime date);

        IServiceCaller<bool> IsHomecareActivitySettingEnabled();

        IServiceCaller<bool> IsCanMutateIndirectTimeEnabled();

        IServiceCaller<IEnumerable<IHomecareActivitiesOverview>> GetHomecareActivitiesOverviewsForAgendaAndDate(HiXObjectReference agendaId, DateTime date);

        /// <summary>
        /// Tells asynchronously whether the agenda-and-date overview call can be used.
        /// </summary>
        Task<bool> IsGetHomecareActivitiesOverviewsForAgendaAndDateAvailableAsync();
    }
}
