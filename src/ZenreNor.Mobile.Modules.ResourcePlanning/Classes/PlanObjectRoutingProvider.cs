/*
 * Sends a plan object whose linked class id marks an appointment to an AppointmentRoutingProvider.
 * That provider picks group, suppressed or default navigation by appointment type. Other objects
 * use default navigation.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.ResourcePlanning.Constants;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Interfaces;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Classes
{
	internal class PlanObjectRoutingProvider : RoutingProvider 
	{
		private readonly IRoutingProvider _appointmentRoutingProvider;

		public PlanObjectRoutingProvider(Func<IObjectModel, Task> defaultNavigation) : base(defaultNavigation)
		{
			_appointmentRoutingProvider = new AppointmentRoutingProvider(defaultNavigation);
		}

		public override Task Navigate(IObjectModel objectModel)
		{
			if (objectModel is IPlanObject planObject && HasLinkedAppointment(planObject))
			{
				// Passes the linked appointment rather than the plan object, so any fallback
				// inside the inner provider navigates to that appointment.
				return _appointmentRoutingProvider.Navigate(planObject.LinkedAppointment);
			}

			return base.Navigate(objectModel);
		}

		private static bool HasLinkedAppointment(IPlanObject planObject)
		{
			return planObject.LinkedObjectClassId == SupportedPlanObjects.Appointment;
		}
	}
}
