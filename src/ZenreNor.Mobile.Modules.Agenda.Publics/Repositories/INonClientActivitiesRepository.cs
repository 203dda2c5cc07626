/*
 * Gets service callers for the current user's schedule groups on a date under a contract; the
 * first overload also takes an agenda, the second leaves it out.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Repositories
{
    public interface INonClientActivitiesRepository : IRepository
    {
        IServiceCaller<IEnumerable<IScheduleGroup>> GetScheduleGroupsForCurrentUser(DateTime date, IContract contract, IAgenda agenda);

        IServiceCaller<IEnumerable<IScheduleGroup>> GetScheduleGroupsForCurrentUser(DateTime date, IContract contract);
    }
}
