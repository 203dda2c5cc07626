/*
 * A holder for note activities that keeps the base holder's disabled selection and cancel.
 */
namespace ZenreNor.Mobile.Modules.Nursing.Models.ActivityHolders
{
    public class NoteActivityHolder : ActivityHolder
    {
         public NoteActivityHolder(Activity activity) : base(activity)
        {
        }
    }
}
