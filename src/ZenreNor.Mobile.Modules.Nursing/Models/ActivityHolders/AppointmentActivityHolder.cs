/*
 * A holder for appointment activities that overrides nothing, so selection and cancel stay
 * disabled.
 */
namespace ZenreNor.Mobile.Modules.Nursing.Models.ActivityHolders
{
    public class AppointmentActivityHolder : ActivityHolder
    {
        public AppointmentActivityHolder(Activity activity) : base(activity)
        {
        }
    }
}
