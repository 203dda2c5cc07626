/*
 * Filter that decides from the executing context whether an action is enabled.
 */
namespace ZenreNor.MacAllan
{
    public interface IIsActionEnabledFilter
    {
        bool IsActionEnabled( IActionExecutingContext actionExecutingContext );
    }
}
