/*
 * Routes appointment slots. A slot that also reports a parent group appointment opens the group
 * appointments view; every other object, including an ordinary slot, goes to the default
 * navigation.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Classes
{
	public  class AppointmentSlotRoutingProvider : RoutingProvider
	{
		internal AppointmentSlotRoutingProvider(Func<IObjectModel, Task> defaultNavigation) : base(defaultNavigation)
		{
		}

		public override Task Navigate(IObjectModel objectModel)
		{
			if (objectModel is IAppointmentSlot appointment)
			{
				// The slot needs both the interface and a true flag; without the interface it
				// counts as a non-group slot.
				if (appointment is IHasParentGroupAppointment appointmentSlot && appointmentSlot.IsParentGroupAppointment)
				{
					return NavigateToGroup(appointment);
				}
			}

			return base.Navigate(objectModel);
		}

		private Task NavigateToGroup(IAppointmentSlot appointment)
		{
			return ActionLink.ExecuteAsync("Appointment/ShowGroupAppointmentsView", appointment);
		}
	}
}
