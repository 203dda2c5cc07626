/*
 * Base for execution settings bound to an action link; Clone produces a copy bound to another
 * link.
 */
namespace ZenreNor.MacAllan
{
    internal abstract class ActionExecutionSettings
    {
        internal abstract ActionExecutionSettings Clone(ActionLink actionLink);

        internal ActionExecutionSettings(ActionLink actionLink)
        {
            ActionLink = actionLink;
        }

        protected ActionLink ActionLink { get; }
    }
}
