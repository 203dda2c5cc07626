/*
 * Summarises one executer's homecare work on one date: client appointments, and non-client
 * activities held as programs from resource planning.
 */
using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Models
{
    public interface IHomecareActivitiesOverview : IObjectModel
    {
        DateTime Date { get; }

        IPhysician Executer { get; }

        List<IHomecareAppointment> Activities { get; }

        List<IProgram> NonClientActivities { get; }
    }
}
