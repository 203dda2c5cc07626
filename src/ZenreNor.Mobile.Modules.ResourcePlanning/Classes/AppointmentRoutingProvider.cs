/*
 * Chooses where to navigate for an appointment, whether it is passed directly or reached as the
 * appointment linked to a plan object. Navigate unwraps it with TryGetAppointment. It sends group
 * types to the group view, ignores one other type, and hands everything else to the base default
 * navigation.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Interfaces;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Classes
{
	public class AppointmentRoutingProvider : RoutingProvider
	{
		internal AppointmentRoutingProvider(Func<IObjectModel, Task> defaultNavigation) : base(defaultNavigation)
		{
		}

		public override Task Navigate(IObjectModel objectModel)
		{
			var appointment = TryGetAppointment(objectModel);

			if (appointment != null)
			{
				switch (appointment.AppointmentType)
				{
					// Matching is exact and case-sensitive; unmatched types, including null, fall
					// through to default navigation.
					case "G":
						return NavigateToGroup(appointment);
					case "X":
						// Returns a completed task, so this type triggers no navigation at all,
						// not even the default.
						return Task.CompletedTask;
				}
			}

			return base.Navigate(objectModel);
		}

		private static IAppointment TryGetAppointment(IObjectModel objectModel)
		{
			if (objectModel is IAppointment appointment)
			{
				return appointment;
			}

			if (objectModel is IPlanObject planObject && planObject.LinkedAppointment is IAppointment appointmentInObject)
			{
				return appointmentInObject;
			}

			return null;
		}

		private Task NavigateToGroup(IAppointment appointment)
		{
			return ActionLink.ExecuteAsync("Appointment/ShowGroupAppointmentsView", appointment);
		}
	}
}
