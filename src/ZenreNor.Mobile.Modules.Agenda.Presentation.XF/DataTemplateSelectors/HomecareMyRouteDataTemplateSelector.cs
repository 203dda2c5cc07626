/*
 * Chooses a row template for a route list that mixes program parts and homecare appointments.
 * Checks run in a fixed order and the first match wins. Program parts come first. Appointments are
 * then checked for blockade type "X", for being incomplete, for being checked in but not out, for
 * being checked in and out, and for not being checked in. Anything that matches none of these,
 * including items of other types, falls back to HasNotCheckedInOrCheckedOutTemplate, and null gets
 * no template.
 */
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.DataTemplateSelectors
{
    public class HomecareMyRouteDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate HasNotCheckedInOrCheckedOutTemplate { get; set; }
        public DataTemplate HasCheckedInAndCheckedOutTemplate { get; set; }
        public DataTemplate HasCheckedInNotCheckedOutTemplate { get; set; }
        public DataTemplate IsNotCompleteTemplate { get; set; }
        public DataTemplate BlockadeTemplate { get; set; }
        public DataTemplate NonClientActivityTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object activity, BindableObject container)
        {
            if (activity == null)
            {
                return null;
            }

            // Program parts are tested before the appointment cast, so an object that is both gets
            // NonClientActivityTemplate.
            if (activity is IProgramPart)
            {
                return NonClientActivityTemplate;
            }

            var homecareAppointment = activity as IHomecareAppointment;
            if (homecareAppointment != null)
            {
                if (homecareAppointment.AppointmentType == "X")
                {
                    return BlockadeTemplate;
                }

                // IsNotComplete is checked before any check-in state, so an incomplete appointment
                // gets IsNotCompleteTemplate whatever its check-in flags.
                if (homecareAppointment.IsNotComplete)
                {
                    return IsNotCompleteTemplate;
                }

                // Both check-in branches also require IsComplete. If IsComplete and IsNotComplete
                // are both false, neither branch applies and the appointment falls to the later
                // checks.
                if (homecareAppointment.HasCheckedInNotCheckedOut
                    && homecareAppointment.IsComplete
                    && !homecareAppointment.HasCheckedInAndCheckedOut)
                {
                    return HasCheckedInNotCheckedOutTemplate;
                }

                if (homecareAppointment.HasCheckedInAndCheckedOut
                    && homecareAppointment.IsComplete)
                {
                    return HasCheckedInAndCheckedOutTemplate;
                }

                if (homecareAppointment.HasNotCheckedInOrCheckedOut)
                {
                    return HasNotCheckedInOrCheckedOutTemplate;
                }
            }

            // In all other cases
            return HasNotCheckedInOrCheckedOutTemplate;
        }
    }    
}
