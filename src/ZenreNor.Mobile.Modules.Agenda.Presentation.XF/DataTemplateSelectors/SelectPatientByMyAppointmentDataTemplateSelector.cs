/*
 * Selects templates for a patient's appointment list by the model's DataTemplate name. Models
 * using one of the consultation templates V4 to V6 get BlockadeTemplate when AppointmentType is
 * "X" and EditableAppointmentSlotTemplate otherwise. Every other item gets
 * AppointmentSlotTemplate.
 */
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.DataTemplateSelectors
{
    public class SelectPatientByMyAppointmentDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate AppointmentSlotTemplate { get; set; }
        public DataTemplate BlockadeTemplate { get; set; }
        public DataTemplate EditableAppointmentSlotTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object appointment, BindableObject container)
        {
            if (IsAtLeastConsultationDataTemplateSinceV4(appointment as ObjectModel))
            {
                // The cast requires any model with one of these DataTemplate names to implement
                // IAppointmentSlot, and it throws InvalidCastException otherwise.
                var consultationAppointment = (IAppointmentSlot) (appointment);
                if (consultationAppointment.AppointmentType == "X")
                {
                    return BlockadeTemplate;
                }

                return EditableAppointmentSlotTemplate;
            }

            // Return old template for older versions of consultation data template
            return AppointmentSlotTemplate;
        }

        private bool IsAtLeastConsultationDataTemplateSinceV4(ObjectModel appointment)
        {
            // Equals is called on the listed name, so a null DataTemplate fails to match. The
            // comparison is ordinal and case-sensitive.
            return ConsultationDataTemplates().Any((value) => value.Equals(appointment.DataTemplate));
        }

        /// <summary>
        /// Names are yielded lazily on each call. A template name must be listed here for its
        /// models to get the editable or blockade template.
        /// </summary>
        private IEnumerable<string> ConsultationDataTemplates()
        {
            yield return "ConsultationTemplate_V6";
            yield return "ConsultationTemplate_V5";
            yield return "ConsultationTemplate_V4";
        }
    }    
}
