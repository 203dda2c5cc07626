/*
 * Declares an empty class that has no members, state or behavior.
 */
namespace ZenreNor.Mobile.Modules.Nursing.Models
{
    public class ActivityPlanHolder
    {   
    }
}
