/*
 * Chooses a Xamarin.Forms template per list item, giving waiting-list appointments their own
 * template and all other items the regular one.
 */
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.DataTemplateSelectors
{
	public class AppointmentsDataTemplateSelector : DataTemplateSelector
	{
		public DataTemplate AppointmentTemplate { get; set; }
		public DataTemplate WaitingListAppointmentTemplate { get; set; }

		protected override DataTemplate OnSelectTemplate(object appointment, BindableObject container)
		{
			// A null item fails this type test, so it gets AppointmentTemplate.
			if (appointment is IWaitingListAppointment)
			{
				return WaitingListAppointmentTemplate;
			}

			return AppointmentTemplate;
		}
	}
}
