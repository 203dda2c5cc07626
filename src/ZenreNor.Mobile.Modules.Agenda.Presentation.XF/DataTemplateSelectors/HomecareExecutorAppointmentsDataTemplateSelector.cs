/*
 * Abstract base for template selectors over homecare appointments. Items whose AppointmentType is
 * "X" get HomecareBlockadeTemplate, and all others get HomecareAppointmentTemplate. Any item that
 * is not an IHomecareAppointment raises ArgumentException.
 */
using System;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.DataTemplateSelectors
{
    public abstract class HomecareExecutorAppointmentsDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate HomecareAppointmentTemplate { get; set; }
        public DataTemplate HomecareBlockadeTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var appointment = item as IHomecareAppointment;
            // The type check runs before appointment is used, so a null item throws
            // ArgumentException rather than NullReferenceException.
            if (!(item is IHomecareAppointment))
            {
                throw new ArgumentException(String.Format("Item is not of type '{0}'", typeof(IHomecareAppointment)), "item");
            }

            if (appointment.AppointmentType == "X")
            {
                return HomecareBlockadeTemplate;
            }

            return HomecareAppointmentTemplate;
        }
    }  
}
