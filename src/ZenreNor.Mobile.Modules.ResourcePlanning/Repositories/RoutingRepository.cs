/*
 * Hands out routing providers for appointments, appointment slots, plan objects shown under a
 * program, and plan objects. Each getter creates a fresh provider on every call and gives it the
 * defaultNavigation delegate.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.ResourcePlanning.Classes;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Interfaces;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Repositories;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Repositories
{
    public class RoutingRepository : Repository, IRoutingRepository
    {
        public IRoutingProvider GetAppointmentRoutingProvider(Func<IObjectModel, Task> defaultNavigation)
        {
            // defaultNavigation receives the model to navigate to and returns a Task; it is passed
            // through unchanged, so a null delegate reaches the provider as null.
            return new AppointmentRoutingProvider(defaultNavigation);
        }

        public IRoutingProvider GetAppointmentSlotRoutingProvider(Func<IObjectModel, Task> defaultNavigation)
        {
            return new AppointmentSlotRoutingProvider(defaultNavigation);
        }

        public IRoutingProvider GetPlanObjectForProgramRoutingProvider(Func<IObjectModel, Task> defaultNavigation)
        {
            return new PlanObjectForProgramRoutingProvider(defaultNavigation);
        }

        public IRoutingProvider GetPlanObjectRoutingProvider(Func<IObjectModel, Task> defaultNavigation)
        {
            return new PlanObjectRoutingProvider(defaultNavigation);
        }
    }
}
